/*
 * Checks a byte block against key material held in an embedded resource and returns whether it
 * passes. The first call reads the resource, decrypts it in CBC mode and parses it into a shared
 * cached object, which later calls reuse without reloading. The input is then split into a
 * length-prefixed part and a trailing part. Both parts go with the cached object to aI5J10jPLy,
 * whose answer is returned. Any exception yields false instead of propagating.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace vAr0eumD3OthEj5Unr
{
	internal partial class TusGwQPYVSjIs6xc4Y : LicenseProvider
	{
		internal partial class p3HyX7ckE1kbpNJpWt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool HJIiFnsRX2(byte[] d)
			{
				bool result;
				try
				{
					// Errors while loading are swallowed here, so the input is still checked; the
					// outer catch turns any later failure into false.
					try
					{
						if (p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ == null)
						{
							BinaryReader binaryReader = new BinaryReader(Type.GetTypeFromHandle(QDG2dPHm8kZlcvRmUF.aW0nO9Zvgd5oeEd8Qa.e53w34m968awCm9P85taUZe(33554870)).Assembly.GetManifestResourceStream(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(469462)));
							binaryReader.BaseStream.Position = 0L;
							byte[] buffer = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
							// placeholder key
							byte[] key = new byte[32];
							// placeholder initialization vector
							byte[] iv = new byte[16];
							SymmetricAlgorithm symmetricAlgorithm = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.M1mZb7qww();
							symmetricAlgorithm.Mode = CipherMode.CBC;
							ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateDecryptor(key, iv);
							MemoryStream memoryStream = new MemoryStream();
							CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
							cryptoStream.Write(buffer, 0, buffer.Length);
							cryptoStream.FlushFinalBlock();
							byte[] buffer2 = memoryStream.ToArray();
							memoryStream.Close();
							cryptoStream.Close();
							binaryReader.Close();
							p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ = new TusGwQPYVSjIs6xc4Y.vfsy7Uui0N96g54wr0(1024);
							int idx = 0;
							// idx is passed by reference, so each call can continue from where the
							// previous one stopped, and the fields are filled in resource order.
							p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ.XhELgrZQHq = new TusGwQPYVSjIs6xc4Y.m91SZfa9odsmbLill2(TusGwQPYVSjIs6xc4Y.XExixL1Vpy(ref idx, buffer2));
							p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ.N3iL1dQPZ9 = new TusGwQPYVSjIs6xc4Y.m91SZfa9odsmbLill2(TusGwQPYVSjIs6xc4Y.XExixL1Vpy(ref idx, buffer2));
							// The six further segments are read only when at least two bytes
							// remain after the first two.
							if (idx < buffer2.Length - 1)
							{
								p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ.pvBLtEu2QC = new TusGwQPYVSjIs6xc4Y.m91SZfa9odsmbLill2(TusGwQPYVSjIs6xc4Y.XExixL1Vpy(ref idx, buffer2));
								p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ.cJcLsRJX3i = new TusGwQPYVSjIs6xc4Y.m91SZfa9odsmbLill2(TusGwQPYVSjIs6xc4Y.XExixL1Vpy(ref idx, buffer2));
								p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ.USbLfXYb2H = new TusGwQPYVSjIs6xc4Y.m91SZfa9odsmbLill2(TusGwQPYVSjIs6xc4Y.XExixL1Vpy(ref idx, buffer2));
								p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ.zjcLS5k8pu = new TusGwQPYVSjIs6xc4Y.m91SZfa9odsmbLill2(TusGwQPYVSjIs6xc4Y.XExixL1Vpy(ref idx, buffer2));
								p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ.ie1LVQ4rwZ = new TusGwQPYVSjIs6xc4Y.m91SZfa9odsmbLill2(TusGwQPYVSjIs6xc4Y.XExixL1Vpy(ref idx, buffer2));
								p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ.nasLr5lAIg = new TusGwQPYVSjIs6xc4Y.m91SZfa9odsmbLill2(TusGwQPYVSjIs6xc4Y.XExixL1Vpy(ref idx, buffer2));
							}
						}
					}
					catch
					{
					}
					if (d == null)
					{
						result = false;
					}
					else
					{
						// Expected layout is a 4-byte Int32 count, then that many bytes, then the
						// remainder.
						MemoryStream input = new MemoryStream(d);
						BinaryReader binaryReader2 = new BinaryReader(input);
						input.Position = 0L;
						byte[] array = binaryReader2.ReadBytes(binaryReader2.ReadInt32());
						// For a 100-byte input whose prefix is 40, array gets 40 bytes and array2
						// gets 100 - 4 - 40 = 56.
						byte[] array2 = binaryReader2.ReadBytes((int)(input.Length - 4L - (long)array.Length));
						binaryReader2.Close();
						result = TusGwQPYVSjIs6xc4Y.aI5J10jPLy(p3HyX7ckE1kbpNJpWt.QHo9hJpHQQ, array2, array);
					}
				}
				catch
				{
					result = false;
				}
				return result;
			}
		}
	}
}
