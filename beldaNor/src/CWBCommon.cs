/*
 * Wraps functions exported by WBCommon70.dll that read and write keyed values in a settings file,
 * encrypt and decrypt whole files, and read a common file header. An instance holds one
 * settings-file handle in m_hEnvFile. EnvOpenFile or EnvOpenEncryptedFile sets it. The EnvGet*,
 * EnvSet*, EnvRemoveKey and EnvItemExists calls pass it to the native reads and writes.
 * EnvFlushFile writes changes out, and EnvCloseFile releases the handle and resets it to zero.
 * Most wrappers treat only a native result of exactly 1 as success, while the file-encryption
 * wrappers treat any nonzero result as success.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace beldaNor
{
	public class CWBCommon
	{
		/// <summary>
		/// The header functions below take a raw byte pointer, so this struct, which holds arrays
		/// and a DateTime, is not passed to them as it stands.
		/// </summary>
		public struct SCommonFileHeader
		{
			public UInt32 fileDesc;
			public UInt16 majorVersion;
			public UInt16 minorVersion;
			public DateTime lastModify;
			public UInt32 fileSize;
			public Int32 checkSum;
			public byte[] macAddress;                            // [6] byte array
			public sbyte[] spares;                               // [6] char array
		}

		/// <summary>
		/// Native handle of the open settings file, shared by every Env* method; 0 means no file is
		/// open.
		/// </summary>
		int m_hEnvFile;

		// API:
		// WBCGetCommonFileHeader
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		unsafe public static extern int WBCFGetCommonFileHeader(String lpszPath, byte* data);
		// WBCUpdateCommonFileHeader
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		unsafe public static extern int WBCFUpdateCommonFileHeader(String lpszPath, byte* data);

		//WBEVOpenFile
		[DllImport("WBCommon70.dll")]
		unsafe public static extern int WBEVOpenFile(String lpszPath, int* phEnvFile);

		//WBEVOpenEncryptFile
		[DllImport("WBCommon70.dll")]
		unsafe public static extern int WBEVOpenEncryptFile(String lpszPath, int* phEnvFile, String password, bool forced);

		//WBEVClose
		[DllImport("WBCommon70.dll")]
		unsafe public static extern int WBEVClose(int hEnvFile);

		//WBEVFlush
		[DllImport("WBCommon70.dll")]
		unsafe public static extern int WBEVFlush(int hEnvFile);

		//WBEVGetValue - retrieves boolean type from evn file
		[DllImport("WBCommon70.dll")]
		public static extern int WBEVGetBoolean(int hEnvFile, String lpszKey, int bDefault);

		//WBEVGetValue - retrieves double type from evn file
		[DllImport("WBCommon70.dll")]
		public static extern double WBEVGetDouble(int hEnvFile, String lpszKey, double nDefault);

		//WBEVGetValue - retrieves integer number from evn file
		[DllImport("WBCommon70.dll")]
		public static extern int WBEVGetInteger(int hEnvFile, String lpszKey, int nDefault);

		//WBEVGetValue - retrieves string from evn file
		[DllImport("WBCommon70.dll")]
		public static extern int WBEVGetString(int hEnvFile, String lpszKey, 
			     [MarshalAs(UnmanagedType.LPStr)][Out]System.Text.StringBuilder lpszBuf, int dwSize, String lpszDefault);

		//WBEVRemoveKey
		[DllImport("WBCommon70.dll")]
		unsafe public static extern int WBEVRemoveKey(int hEnvFile, String lpszKey);

		//WBEVSetValue
		[DllImport("WBCommon70.dll")]
		public static extern int WBEVSetBoolean(int hEnvFile, String lpszKey, int nValue);

		//WBEVSetValue
		[DllImport("WBCommon70.dll")]
		public static extern int WBEVSetDouble(int hEnvFile, String lpszKey, double nValue);

		//WBEVSetValue
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		public static extern int WBEVSetInteger(int hEnvFile, String lpszKey, int nValue);

		//WBEVSetString
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		unsafe public static extern int WBEVSetString(int hEnvFile, String lpszKey, String lpszValue);

		//SpelGetLastError
		[DllImport("WBCommon70.dll")]
		public static extern int SpelGetLastError();

		//WBEVCheckKeyExist
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		public static extern int WBEVCheckKeyExist(int hEnvFile, String lpszKey);

		//WBCFileEncrypt
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		unsafe public static extern int WBCFileEncrypt(String srcPath, String destPath, String password);

		//WBCFileDecrypt
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		unsafe public static extern int WBCFileDecrypt(String srcPath, String destPath, String password);

		//WBCIsFileEncrypted
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		unsafe public static extern int WBCIsFileEncrypted(String path);

		//WBCGetEncryptPassword
		[DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
		unsafe public static extern sbyte* WBCGetEncryptPassword(String path);

		//SpelFreeBuffer
		[DllImport("WBCommon70.dll")]
		unsafe public static extern void SpelFreeBuffer(sbyte* buffer);

		public CWBCommon()
		{
			m_hEnvFile = 0;
		}

		/// <summary>
		/// Decrypts in place: the native call writes its output to path plus ".tmp", which then
		/// overwrites the original and is deleted. Returns 0 on success, or -1 when the file is
		/// missing or the native call returns 0; in either failure case this method leaves the
		/// original file untouched.
		/// </summary>
		public int DecryptFile(String path, String password)
		{
			int nReturn = 0;
			if (File.Exists(path) == false)
				return -1;

			String tempPath = path + ".tmp";
			int nRet = WBCFileDecrypt(path, tempPath, password);
			// Any nonzero native result counts as success here, unlike the Env* calls, which
			// require exactly 1.
			if(nRet != 0)
			{
				File.Copy(tempPath, path, true);
				File.Delete(tempPath);
			}
			else
			{
				nReturn = -1;
			}
			return nReturn;
		}
		public int EncryptFile(String srcPath, String destPath, String password)
		{
			if (File.Exists(srcPath) == false)
				return -1;

			int nRet = WBCFileEncrypt(srcPath, destPath, password);
			// ~0 is -1, so this overload also returns 0 or -1; only a native result of 0 means
			// failure.
			return (nRet != 0 ? 0 : ~0);
		}
		/// <summary>
		/// Encrypts in place by the same temp-file route as DecryptFile, with the same 0 and -1
		/// results.
		/// </summary>
		public int EncryptFile(String path, String password)
		{
			int nReturn = 0;
			if (File.Exists(path) == false)
				return -1;

			String tempPath = path + ".tmp";
			int nRet = WBCFileEncrypt(path, tempPath, password);
			if(nRet != 0)
			{
				File.Copy(tempPath, path, true);
				File.Delete(tempPath);
			}
			else
			{
				nReturn = -1;
			}
			return nReturn;
		}
		/// <summary>
		/// Returns false without a native call when no file is open; otherwise returns true only if
		/// the native close returns 1.
		/// </summary>
		public bool EnvCloseFile()
		{
			int hEnv = m_hEnvFile;
			if (hEnv == 0)
				return false;
			int nRet = WBEVClose(hEnv);
			// The handle is cleared even when the native close fails, so a second call returns
			// false instead of closing again.
			m_hEnvFile = 0;
			return (nRet == 1 ? true : false);
		}
		/// <summary>
		/// The native function returns a null-terminated buffer that is copied into a managed
		/// string and then trimmed of surrounding whitespace.
		/// </summary>
		public string GetEncryptPassword(String path)
		{
			unsafe
			{
				sbyte* tempChar = WBCGetEncryptPassword(path);
				string strTemp = new string(tempChar);
				strTemp = strTemp.Trim();
				// The buffer is freed only after the copy, because the string is built by reading
				// from it.
				SpelFreeBuffer(tempChar);
				return strTemp;
			}
		}
		/// <summary>
		/// Opens the settings file for reading and writing; a file that does not exist yet is
		/// created by the first flush.
		/// </summary>
		public bool EnvOpenFile(String path)
		{
			int hEnv = 0;
			unsafe
			{
				if (WBEVOpenFile(path, &hEnv) != 1)
					return false;
			}
			// A failed open returns before this line and keeps any earlier handle; a successful
			// open replaces the earlier handle without closing it.
			m_hEnvFile = hEnv;
			return true;
		}
		/// <summary>
		/// Like EnvOpenFile, for a file that may be encrypted: the password must be the one it was
		/// encrypted with unless forced is set. A flush keeps it encrypted.
		/// </summary>
		public bool EnvOpenEncryptedFile(String path, String password, bool forced)
		{
			int hEnv = 0;
			unsafe
			{
				if (WBEVOpenEncryptFile(path, &hEnv, password, forced) != 1)
					return false;
			}
			m_hEnvFile = hEnv;
			return true;
		}
		/// <summary>
		/// Returns false when no file is open, and otherwise true only if the native flush returns
		/// 1.
		/// </summary>
		public bool EnvFlushFile()
		{
			int hEnv = m_hEnvFile;
			if (hEnv == 0)
				return false;
			return (WBEVFlush(hEnv) == 1 ? true : false);
		}
		/// <summary>
		/// A missing key returns defValue at once. If the double read yields exactly defValue, the
		/// key is read again as an integer, with defValue truncated as the default. For example,
		/// with defValue 2.5, if the double read gives 2.5, the integer read uses default 2, and a
		/// stored 7 then returns 7.0.
		/// </summary>
		public double EnvGetNumberAsDouble(String key, double defValue)
		{
			if (WBEVCheckKeyExist(m_hEnvFile, key) == 0)
				return defValue;
			double dbValue;
			dbValue = WBEVGetDouble(m_hEnvFile, key, defValue);
			if (dbValue == defValue)
			{
				int tempInt = (int)defValue;
				int nValue;
				nValue = WBEVGetInteger(m_hEnvFile, key, tempInt);
				if (nValue != tempInt)
					dbValue = nValue;
			}
			return dbValue;
		}
		/// <summary>
		/// The mirror of EnvGetNumberAsDouble: first the integer read, then a double read whenever
		/// the result equals defValue.
		/// </summary>
		public int EnvGetNumberAsInteger(String key, int defValue)
		{
			if (WBEVCheckKeyExist(m_hEnvFile, key) == 0)
				return defValue;
			int nValue;
			nValue = WBEVGetInteger(m_hEnvFile, key, defValue);
			if (nValue == defValue)
			{
				double defDbl = defValue;
				double dbValue;
				dbValue = WBEVGetDouble(m_hEnvFile, key, defDbl);
				// The cast truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
				if (dbValue != defDbl)
					nValue = (int)dbValue;
			}
			return nValue;
		}
		/// <summary>
		/// There is no existence check; the native call falls back to defValue. The 1024-character
		/// buffer and its size go to the native side together, value is always overwritten, and the
		/// result is always true, whatever the native call returns.
		/// </summary>
		public bool EnvGetValue(String key, String defValue, ref String value)
		{
			StringBuilder strB = new StringBuilder(1024);
			WBEVGetString(m_hEnvFile, key, strB, 1024, defValue);
			value = strB.ToString();
			return true;
		}

		/// <summary>
		/// The existence check returns defValue without reading when the key is absent.
		/// </summary>
		public double EnvGetValue(String key, double defValue)
		{
			if (WBEVCheckKeyExist(m_hEnvFile, key) == 0)
				return defValue;
			return WBEVGetDouble(m_hEnvFile, key, defValue);


		}
		/// <summary>
		/// defValue is widened to double for the native default, and the result is narrowed back to
		/// float.
		/// </summary>
		public float EnvGetValue(String key, float defValue)
		{
			if (WBEVCheckKeyExist(m_hEnvFile, key) == 0)
				return defValue;
			return (float)WBEVGetDouble(m_hEnvFile, key, defValue);
		}
		/// <summary>
		/// Unlike the double and float overloads, this one does no existence check and relies on
		/// the native default.
		/// </summary>
		public int EnvGetValue(String key, int defValue)
		{
			return WBEVGetInteger(m_hEnvFile, key, defValue);
		}
		/// <summary>
		/// The bool is passed as 0 or 1, and only a native 1 comes back as true.
		/// </summary>
		public bool EnvGetValue(String key, bool defValue)
		{
			int nDefault = (defValue == false ? 0 : 1);
			return (WBEVGetBoolean(m_hEnvFile, key, nDefault) == 1 ? true : false);
		}

		/// <summary>
		/// Only a native result of exactly 1 counts as present.
		/// </summary>
		public bool EnvItemExists(String key)
		{
			return (WBEVCheckKeyExist(m_hEnvFile, key) == 1 ? true : false);
		}

		public bool EnvRemoveKey(String key)
		{
			return (WBEVRemoveKey(m_hEnvFile, key) == 1 ? true : false); 
		}

		public bool EnvSetValue(String key, String value)
		{
			return (WBEVSetString(m_hEnvFile, key, value) == 1 ? true : false);
		}

		public bool EnvSetValue(String key, double value)
		{
			return (WBEVSetDouble(m_hEnvFile, key, value) == 1 ? true : false);
		}

		/// <summary>
		/// The float is widened before storing, so 0.1f is written as the double 0.100000001490116…
		/// </summary>
		public bool EnvSetValue(String key, float value)
		{
			return (WBEVSetDouble(m_hEnvFile, key, value) == 1 ? true : false);
		}

		public bool EnvSetValue(String key, int value)
		{
			return (WBEVSetInteger(m_hEnvFile, key, value) == 1 ? true : false);
		}

		public bool EnvSetValue(String key, bool value)
		{
			int nValue = (value == false ? 0 : 1);
			return (WBEVSetBoolean(m_hEnvFile, key, nValue) == 1 ? true : false);
		}

		public int GetLastError()
		{
			return SpelGetLastError();
		}

		/// <summary>
		/// A missing file returns false without a native call, and any nonzero native result counts
		/// as encrypted.
		/// </summary>
		public bool IsFileEncrypted(String path)
		{
			if (File.Exists(path) == false)
				return false;
			return (WBCIsFileEncrypted(path) == 0 ? false : true);
		}
	}
}
