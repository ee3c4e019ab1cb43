using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
	/// <summary>
	/// Maps a stored device's type code, and for some types the firmware version read from the
	/// device, to the matching database, handler, monitoring and statistics classes. Every factory
	/// returns null rather than throwing when a record is missing or the type is not recognised.
	/// </summary>
	internal partial class Builder
	{
		/// <summary>
		/// Needs both the device detail record and the database file for the given year; either one
		/// missing gives null.
		/// </summary>
		public static IDatabaseDevice CreateDatabaseDeviceObject(int deviceId, int year)
		{
			RecordDeviceDetail0 recordDeviceDetail = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
			if (recordDeviceDetail == null)
			{
				return null;
			}
			RecordDeviceDatabaseFile recordDeviceDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, year);
			if (recordDeviceDatabaseFile == null)
			{
				return null;
			}
			return CreateDatabaseDeviceObject(recordDeviceDetail, recordDeviceDatabaseFile);
		}

		/// <summary>
		/// Types 88503 and 88506 share the EA classes here, and any other type code gives null.
		/// </summary>
		public static IDatabaseDevice CreateDatabaseDeviceObject(RecordDeviceDetail0 recordDevice, RecordDeviceDatabaseFile recordDatabase)
		{
			IDatabaseDevice result = null;
			if (recordDevice != null && recordDatabase != null)
			{
				// Keep this chain, CreateDevice2Object and CreateDeviceObject in step when adding
				// a type, or the three factories disagree about which devices exist.
				if (recordDevice.DeviceType == 88111)
				{
					result = new DatabaseDeviceV18(recordDatabase);
				}
				else if (recordDevice.DeviceType == 88100)
				{
					result = new DatabaseDeviceV12(recordDatabase);
				}
				else if (recordDevice.DeviceType == 88503)
				{
					result = new DatabaseDeviceEA(recordDatabase);
				}
				else if (recordDevice.DeviceType == 88506)
				{
					result = new DatabaseDeviceEA(recordDatabase);
				}
				else if (recordDevice.DeviceType == 88498)
				{
					result = new DatabaseDeviceM01(recordDatabase);
				}
			}
			return result;
		}

		/// <summary>
		/// Works from values already known, with no device access. Versions outside the known V18
		/// list, including 1028, collapse to the generic version 256.
		/// </summary>
		public static ModelInfo ModelFinder(int programVersion, int productCode)
		{
			ModelInfo result = null;
			if (productCode == 88111)
			{
				switch (programVersion)
				{
				case 1024:
				case 1025:
				case 1026:
				case 1027:
				case 1029:
					result = new ModelInfo(productCode, programVersion);
					break;
				case 1028:
				default:
					result = new ModelInfo(productCode, 256);
					break;
				}
			}
			else if (productCode == 88100)
			{
				result = new ModelInfo(productCode, 256);
			}
			else if (productCode == 88503)
			{
				// The same check as above, so it is always true at this point.
				if (productCode == 88503)
				{
					if (programVersion == 256)
					{
						result = new ModelInfo(productCode, 256);
					}
					else
					{
						result = new ModelInfo(productCode, programVersion);
					}
				}
			}
			else if (productCode == 88498)
			{
				result = new ModelInfo(productCode, 256);
			}
			return result;
		}

		/// <summary>
		/// Reads the header from the device and mirrors the version rules in CreateFormMonitoring,
		/// so a change to the version lists belongs in both places.
		/// </summary>
		public static ModelInfo ModelFinder(int deviceId)
		{
			ModelInfo result = null;
			try
			{
				RecordDeviceDetail0 recordDeviceDetail = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
				if (recordDeviceDetail != null)
				{
					RecordDeviceDetail1 recordDeviceDetail2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId);
					if (recordDeviceDetail2 != null)
					{
						DeviceCommunicationV18 deviceCommunicationV = new DeviceCommunicationV18(recordDeviceDetail);
						if (deviceCommunicationV != null)
						{
							int[] array = deviceCommunicationV.ReadHeader();
							if (array != null)
							{
								RecordHeader recordHeader = new RecordHeader(DateTime.Now, array);
								if (recordDeviceDetail.DeviceType == 88111)
								{
									switch (recordHeader.ProgramVersion)
									{
									case 1024:
									case 1025:
									case 1026:
									case 1027:
									case 1029:
										result = new ModelInfo(recordDeviceDetail.DeviceType, recordHeader.ProgramVersion);
										break;
									default:
										result = new ModelInfo(recordDeviceDetail.DeviceType, 256);
										break;
									}
								}
								else if (recordDeviceDetail.DeviceType == 88100)
								{
									result = new ModelInfo(recordDeviceDetail.DeviceType, 256);
								}
								else if (recordDeviceDetail.DeviceType == 88503)
								{
									if (recordHeader.ProductCode == 88503)
									{
										if (recordHeader.ProgramVersion == 256)
										{
											result = new ModelInfo(recordDeviceDetail.DeviceType, 256);
										}
										else
										{
											result = new ModelInfo(recordDeviceDetail.DeviceType, recordHeader.ProgramVersion);
										}
									}
								}
								else if (recordDeviceDetail.DeviceType == 88498)
								{
									result = new ModelInfo(recordDeviceDetail.DeviceType, 256);
								}
							}
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				Logger.getInstance().Error(deviceId, "Builder", "ModelFinder", ex.Message);
			}
			return result;
		}

	}
}
