/*
 * Maps a device's stored DeviceType code to the matching per-model classes: database wrappers,
 * device objects, grid-bound device objects, monitoring and statistics forms, and ModelInfo
 * descriptors. Each factory reads the device's detail record from the DatabaseDeviceMaster
 * singleton. It returns null when a lookup fails or the code is not one it handles. The monitoring
 * form and the id-based ModelFinder also read a header through DeviceCommunicationV18 and refine
 * their choice by its program version and product code. Codes 88503 and 88506 share the EA classes
 * in the database, device and grid factories and in ModelFinder.
 */
using System;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
	internal class Builder
	{
		/// <summary>
		/// Both the detail record and the database-file record for the given year must exist. If
		/// either is missing the result is null; otherwise the record-based overload does the type
		/// dispatch.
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
		/// Dispatch by DeviceType: 88111 gives V18, 88100 gives V12, 88503 and 88506 both give EA,
		/// and 88498 gives M01. A null argument or any other code yields null.
		/// </summary>
		public static IDatabaseDevice CreateDatabaseDeviceObject(RecordDeviceDetail0 recordDevice, RecordDeviceDatabaseFile recordDatabase)
		{
			IDatabaseDevice result = null;
			if (recordDevice != null && recordDatabase != null)
			{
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
		/// Uses the same type dispatch as CreateDatabaseDeviceObject, but builds grid-bound device
		/// objects tied to the given DataGridViewRow.
		/// </summary>
		private static IDevice2 CreateDevice2Object(RecordDeviceDetail0 recordDevice, RecordDeviceDatabaseFile recordDatabase, DataGridViewRow row)
		{
			IDevice2 result = null;
			if (recordDevice != null && recordDatabase != null)
			{
				if (recordDevice.DeviceType == 88111)
				{
					result = new Device2V18(recordDevice, recordDatabase, row);
				}
				else if (recordDevice.DeviceType == 88100)
				{
					result = new Device2V12(recordDevice, recordDatabase, row);
				}
				else if (recordDevice.DeviceType == 88503)
				{
					result = new Device2EA(recordDevice, recordDatabase, row);
				}
				else if (recordDevice.DeviceType == 88506)
				{
					result = new Device2EA(recordDevice, recordDatabase, row);
				}
				else if (recordDevice.DeviceType == 88498)
				{
					result = new Device2M01(recordDevice, recordDatabase, row);
				}
			}
			return result;
		}

		/// <summary>
		/// Only the database file of the current calendar year is used, so a device with no file
		/// for this year gets null even if older years exist.
		/// </summary>
		public static IDevice2 CreateDevice2Object(int deviceId, DataGridViewRow row)
		{
			RecordDeviceDatabaseFile recordDeviceDatabaseFile = DatabaseDeviceMaster.getInstance().tableDevicesDatabaseFiles.GetRecord(deviceId, DateTime.Now.Year);
			if (recordDeviceDatabaseFile == null)
			{
				return null;
			}
			RecordDeviceDetail0 recordDeviceDetail = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
			if (recordDeviceDetail == null)
			{
				return null;
			}
			return CreateDevice2Object(recordDeviceDetail, recordDeviceDatabaseFile, row);
		}

		/// <summary>
		/// Needs only the detail record, not a database file. It returns null for an unknown id or
		/// an unhandled type code.
		/// </summary>
		public static IDevice CreateDeviceObject(int deviceId)
		{
			IDevice result = null;
			RecordDeviceDetail0 recordDeviceDetail = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
			if (recordDeviceDetail != null)
			{
				if (recordDeviceDetail.DeviceType == 88111)
				{
					result = new DeviceV18(deviceId);
				}
				else if (recordDeviceDetail.DeviceType == 88100)
				{
					result = new DeviceV12(deviceId);
				}
				else if (recordDeviceDetail.DeviceType == 88503)
				{
					result = new DeviceEA(deviceId);
				}
				else if (recordDeviceDetail.DeviceType == 88506)
				{
					result = new DeviceEA(deviceId);
				}
				else if (recordDeviceDetail.DeviceType == 88498)
				{
					result = new DeviceM01(deviceId);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the live-monitoring form. Every branch needs both detail records and a non-null
		/// header from DeviceCommunicationV18.ReadHeader, even the V12 and M01 forms that do not
		/// use the header's contents.
		/// </summary>
		public static Form CreateFormMonitoring(int deviceId)
		{
			Form result = null;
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
								// The raw header words become a RecordHeader stamped with the
								// current time. ProgramVersion and ProductCode below come from it.
								RecordHeader recordHeader = new RecordHeader(DateTime.Now, array);
								if (recordDeviceDetail.DeviceType == 88111)
								{
									// V18 program versions 1024 to 1027 map to preset version
									// indices 0 to 3 of model 0, and 1029 maps to index 4. Any
									// other version, 1028 included, falls back to model 0 and
									// version 0, so a V18 device always gets a form.
									int presetModelIndex = -1;
									int presetVersionIndex = -1;
									switch (recordHeader.ProgramVersion)
									{
									case 1024:
										presetModelIndex = 0;
										presetVersionIndex = 0;
										break;
									case 1025:
										presetModelIndex = 0;
										presetVersionIndex = 1;
										break;
									case 1026:
										presetModelIndex = 0;
										presetVersionIndex = 2;
										break;
									case 1027:
										presetModelIndex = 0;
										presetVersionIndex = 3;
										break;
									case 1029:
										presetModelIndex = 0;
										presetVersionIndex = 4;
										break;
									default:
										presetModelIndex = 0;
										presetVersionIndex = 0;
										break;
									}
									result = new FormMonitoringV18(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language, presetModelIndex, presetVersionIndex);
								}
								else if (recordDeviceDetail.DeviceType == 88100)
								{
									result = new FormMonitoringV12(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language);
								}
								else if (recordDeviceDetail.DeviceType == 88503)
								{
									// Only type 88503 is handled here, and the header's own
									// product code must also be 88503; otherwise no form is
									// created. A device stored as 88506 matches no branch and gets
									// null.
									if (recordHeader.ProductCode == 88503)
									{
										// Version 256 selects the DIN form. Every other version
										// must be found in the preset table below.
										if (recordHeader.ProgramVersion == 256)
										{
											result = new FormMonitoringE01Din(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language);
										}
										else
										{
											int presetModelIndex2 = -1;
											int presetVersionIndex2 = -1;
											ushort programVersion = recordHeader.ProgramVersion;
											// Examples from the table: 528 gives model 1 with
											// version 2, and 530 gives model 1 with version 0. An
											// unlisted version keeps both indices at -1, so the
											// check below leaves the result null.
											switch (programVersion)
											{
											case 513:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 0;
												break;
											case 514:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 1;
												break;
											case 515:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 2;
												break;
											case 516:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 3;
												break;
											case 517:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 4;
												break;
											case 528:
												presetModelIndex2 = 1;
												presetVersionIndex2 = 2;
												break;
											case 529:
												presetModelIndex2 = 1;
												presetVersionIndex2 = 1;
												break;
											case 530:
												presetModelIndex2 = 1;
												presetVersionIndex2 = 0;
												break;
											case 546:
												presetModelIndex2 = 3;
												presetVersionIndex2 = 0;
												break;
											case 560:
												presetModelIndex2 = 2;
												presetVersionIndex2 = 1;
												break;
											case 576:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 5;
												break;
											case 577:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 6;
												break;
											case 578:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 7;
												break;
											case 594:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 8;
												break;
											case 595:
												presetModelIndex2 = 0;
												presetVersionIndex2 = 9;
												break;
											case 609:
												presetModelIndex2 = 1;
												presetVersionIndex2 = 3;
												break;
											}
											if (presetModelIndex2 != -1 && presetVersionIndex2 != -1)
											{
												result = new FormMonitoringMultiser02(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language, presetModelIndex2, presetVersionIndex2);
											}
										}
									}
								}
								else if (recordDeviceDetail.DeviceType == 88498)
								{
									result = new FormMonitoringM01(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language);
								}
							}
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				result = null;
			}
			catch (Exception ex)
			{
				// Any other failure, for example in ReadHeader or a form constructor, is logged
				// with the device id and yields null.
				Logger.getInstance().Error(deviceId, "Builder", "CreateFormMonitoring", ex.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Works from a given version and product code instead of reading the device. For 88111,
		/// versions 1024 to 1027 and 1029 keep their own number, and every other version, 1028
		/// included, becomes 256. 88100 and 88498 always map to 256, 88503 and 88506 keep the given
		/// version, and unknown codes give null.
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
			else if (productCode == 88503 || productCode == 88506)
			{
				if (productCode == 88503 || productCode == 88506)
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
		/// Applies the same mapping as the overload above, but takes the product code from the
		/// stored DeviceType and the version from the header. For 88503 and 88506 the header's
		/// product code must equal the stored type, or the result is null. Every failure, including
		/// an exception, returns null.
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
								else if (recordDeviceDetail.DeviceType == 88503 || recordDeviceDetail.DeviceType == 88506)
								{
									if (recordHeader.ProductCode == recordDeviceDetail.DeviceType)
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

		/// <summary>
		/// Statistics forms need both detail records but no header read. Among the EA codes only
		/// 88503 gets a form, so 88506 and unknown codes return null.
		/// </summary>
		public static Form CreateFormStatistic(int deviceId)
		{
			Form result = null;
			try
			{
				RecordDeviceDetail0 recordDeviceDetail = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(deviceId);
				if (recordDeviceDetail != null)
				{
					RecordDeviceDetail1 recordDeviceDetail2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails1.GetRecord(deviceId);
					if (recordDeviceDetail2 != null)
					{
						if (recordDeviceDetail.DeviceType == 88111)
						{
							result = new FormStatisticsV18_2(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language);
						}
						else if (recordDeviceDetail.DeviceType == 88100)
						{
							result = new FormStatisticsV12_2(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language);
						}
						else if (recordDeviceDetail.DeviceType == 88503)
						{
							result = new FormStatisticsEA_2(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language);
						}
						else if (recordDeviceDetail.DeviceType == 88498)
						{
							result = new FormStatisticsM01_2(recordDeviceDetail, recordDeviceDetail2, SettingLanguage.Language);
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				result = null;
			}
			catch (Exception ex)
			{
				// Exceptions here are logged with "CreateFormMonitoring" as the method label, so
				// these log entries share that label with the monitoring factory.
				Logger.getInstance().Error(deviceId, "Builder", "CreateFormMonitoring", ex.Message);
				result = null;
			}
			return result;
		}
	}
}
