/*
 * Licensing checks keyed to the processor. GetMachineKey hashes the first non-empty processor ID
 * into a hex machine key. A register key is a hex RSA signature over those hash bytes; it is
 * stored in the registry under a DES-encrypted value name and checked by Verify against the
 * embedded public key. GetInstallTime records the first run time, DES-encrypted, in the registry,
 * and IsNeedVerify asks for a key only once 30 days have passed since then. All state is static
 * and set up in the static constructor before any method runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.IO;
using System.Management;
using WebIndex.StringResource;

namespace WebIndex
{
    /// <summary>
    /// 验证类
    /// </summary>
    public class Verification
    {
        private static byte[] webIndexIV = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        private static byte[] webIndexKey = { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
        private static string registerPublicKey = @"<RSAKeyValue><Modulus>nTJZ8PIopqn2JBvtgixfewnsWxr3lqs8Ql/kE+GQaQ+OfWHX3GZoRiziEF4/r5FXLxdliTbxbFY1uj3XParmf+IgiP0fm1phacdnsbJVay6jEgj0bITZAGpeJMsBN+aWNSpo2ghbg/5fDz/6B+hAdaaLR23gaXDisF5Az5MYhGTk1EuRP/ZgInFMMBrG4PkTe1IVTkhiOi5QSLllNrEShAplgd4VpYuPkipZXoM9KwmJxNwgOaOAlIrzSMXWuTk95HeP2IpmbPqHoKKa2T5ZejRVVDGlCS78kTHf91G5TcfWx1U3O7vNAAkw5bOxhl3NcAqBlceNt/JlY5Vj4snOCw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private static string hashString = StringKey.HashString;

        private static DES des;
        private static RSACryptoServiceProvider rsa;

        static Verification()
        {
            des = null;
            rsa = new RSACryptoServiceProvider();
            des = DES.Create();
            des.IV = webIndexIV;
            des.Key = webIndexKey;
            // CBC with a fixed IV makes EnDes deterministic: the same text always gives the same
            // Base64. That is what lets an encrypted name such as EnDes(StringKey.RegisterKey)
            // find the same registry value on every run.
            des.Mode = CipherMode.CBC;
            // Loads only the modulus and exponent, so this instance can verify signatures but
            // cannot create them.
            rsa.FromXmlString(registerPublicKey);
        }

        /// <summary>
        /// 获得机器码
        /// </summary>
        /// <returns>机器码</returns>
        public static string GetMachineKey()
        {
            //处理器ID
            byte[] systemKey = Encoding.Unicode.GetBytes(GetSystemKey());
            // The processor ID string is hashed as UTF-16 bytes. MD5 gives 16 bytes, which
            // ByteToString turns into the machine key.
            byte[] machineKey = MD5.Create().ComputeHash(systemKey);
            return ByteToString(machineKey);
        }

        /// <summary>
        /// 将Byte数组转化为16进制的字符串
        /// </summary>
        /// <param name="bytes">Bytes数组</param>
        /// <returns>转换后的结果</returns>
        public static string ByteToString(byte[] bytes)
        {
            StringBuilder sRet = new StringBuilder();
            for (int i = 0; i < bytes.Length; ++i)
                sRet.AppendFormat(StringKey.HXFomat, bytes[i]);
            return sRet.ToString();
        }

        /// <summary>
        /// 将16进制的字符串转化为Byte数组
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns>Byte数组</returns>
        public static Byte[] StringToByte(string value)
        {
            // Odd length returns null instead of throwing, while a non-hex pair makes
            // Convert.ToByte throw. "4F0A" gives { 0x4F, 0x0A }.
            if (value.Length % 2 != 0)
                return null;

            byte[] returnValue = new Byte[value.Length / 2];
            for (int i = 0; i < returnValue.Length; i++)
                returnValue[i] = Convert.ToByte(value.Substring(i * 2, 2), 16);

            return returnValue;
        }

        /// <summary>
        /// 获得注册码
        /// </summary>
        /// <returns>注册码</returns>
        public static string GetRegisterKey()
        {
            // The value name is the encrypted form of StringKey.RegisterKey; the register key
            // itself is stored as typed.
            string entKey = EnDes(StringKey.RegisterKey);
            string retValue = GetRegistryValue(entKey);
            return retValue;
        }

        /// <summary>
        /// 设置注册码
        /// </summary>
        /// <param name="registryValue">注册码</param>
        public static void SetRegisterKey(string registryValue)
        {
            string entKey = EnDes(StringKey.RegisterKey);
            SetRegistryValue(entKey, registryValue);
        }

        /// <summary>
        /// 设置安装时间
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        private static void SetInstallTime(string key, string value)
        {
            RegistryKey lmKey = Registry.LocalMachine.OpenSubKey(StringKey.SoftWare, true);
            RegistryKey sKey = null;

            // Opens the StringKey.Microsoft subkey under StringKey.SoftWare when it exists, and
            // otherwise creates or opens the StringKey.WebIndex subkey. The install time and the
            // register key may therefore sit in different subkeys.
            foreach (string name in lmKey.GetSubKeyNames())
                if (name == StringKey.Microsoft)
                    sKey = lmKey.OpenSubKey(name, true);

            if (sKey == null)
                sKey = lmKey.CreateSubKey(StringKey.WebIndex, RegistryKeyPermissionCheck.ReadWriteSubTree);

            sKey.SetValue(key, value);

            sKey.Close();
            lmKey.Close();
        }

        /// <summary>
        /// 获得安装时间
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>安装事件</returns>
        private static string GetInstallTime(string key)
        {
            RegistryKey lmKey = Registry.LocalMachine.OpenSubKey(StringKey.SoftWare, true);
            RegistryKey sKey = null;

            foreach (string name in lmKey.GetSubKeyNames())
                if (name == StringKey.Microsoft)
                    sKey = lmKey.OpenSubKey(name, true);

            if (sKey == null)
                sKey = lmKey.CreateSubKey(StringKey.WebIndex, RegistryKeyPermissionCheck.ReadWriteSubTree);

            // A missing value yields an empty string, which the public GetInstallTime treats as a
            // first run.
            object obj = sKey.GetValue(key);

            sKey.Close();
            lmKey.Close();

            if (obj != null)
                return obj.ToString();

            return string.Empty;
        }

        /// <summary>
        /// 获得机器码
        /// </summary>
        /// <returns>机器码</returns>
        private static string GetSystemKey()
        {
            ManagementClass mc = new ManagementClass(StringKey.Win32Processor);
            ManagementObjectCollection moc = mc.GetInstances();
            string systemKey = string.Empty;

            // Stops at the first processor with a non-empty ID. With none, the result is empty and
            // GetMachineKey hashes an empty byte array.
            foreach (ManagementObject mo in moc)
            {
                object processorId = mo.Properties[StringKey.ProcessorId].Value;
                systemKey = processorId == null ? string.Empty : processorId.ToString();
                if (!string.IsNullOrEmpty(systemKey))
                    break;
            }

            return systemKey;
        }

        /// <summary>
        /// 获得注册表的键值对
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>值</returns>
        private static string GetRegistryValue(string key)
        {
            RegistryKey lmKey = Registry.LocalMachine.OpenSubKey(StringKey.SoftWare, true);
            RegistryKey sKey = null;

            foreach (string name in lmKey.GetSubKeyNames())
                if (name == StringKey.WebIndex)
                    sKey = lmKey.OpenSubKey(name, true);

            // The StringKey.WebIndex subkey is created on first use, so reading before any key was
            // set returns an empty string.
            if (sKey == null)
                sKey = lmKey.CreateSubKey(StringKey.WebIndex, RegistryKeyPermissionCheck.ReadWriteSubTree);

            object obj = sKey.GetValue(key);

            sKey.Close();
            lmKey.Close();

            if (obj != null)
                return obj.ToString();

            return string.Empty;
        }

        /// <summary>
        /// 设置注册表的键值对
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        private static void SetRegistryValue(string key, string value)
        {
            RegistryKey lmKey = Registry.LocalMachine.OpenSubKey(StringKey.SoftWare, true);
            RegistryKey sKey = null;

            foreach (string name in lmKey.GetSubKeyNames())
                if (name == StringKey.WebIndex)
                    sKey = lmKey.OpenSubKey(name, true);

            if (sKey == null)
                sKey = lmKey.CreateSubKey(StringKey.WebIndex, RegistryKeyPermissionCheck.ReadWriteSubTree);

            // Overwrites any earlier value with the same name.
            sKey.SetValue(key, value);

            sKey.Close();
            lmKey.Close();
        }

        /// <summary>
        /// 获得安装时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetInstallTime()
        {
            DateTime installTime = DateTime.Now;

            string installKey = EnDes(StringKey.InstallTime);
            // The stored value is Base64 DES text. DeDes yields null when nothing is stored and an
            // empty string when decryption fails; both take the first-run branch below.
            string installValue = DeDes(GetInstallTime(installKey));

            // 如果安装事件不存在，则默认是现在安装
            if (string.IsNullOrEmpty(installValue))
            {
                // First run: stores the current local time, formatted by the current culture and
                // encrypted, and returns it.
                installValue = installTime.ToString();
                installValue = EnDes(installValue);
                SetInstallTime(installKey, installValue);
                return installTime;
            }

            if (DateTime.TryParse(installValue, out installTime))
            {
                // 如果系统时间被修改到之前，则将安装事件修正到现在
                if (installTime > DateTime.Now)
                {
                    // A stored time later than now is reset to now and saved, so the 30 days in
                    // IsNeedVerify count from the current time and the elapsed time never goes
                    // negative.
                    installTime = DateTime.Now;
                    installValue = installTime.ToString();
                    installValue = EnDes(installValue);
                    SetInstallTime(installKey, installValue);
                }
            }
            else
            {
                installValue = installTime.ToString();
                installValue = EnDes(installValue);
                SetInstallTime(installKey, installValue);
            }

            return installTime;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="key">需要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        private static string EnDes(string key)
        {
            try
            {
                // Empty input returns null and any failure returns an empty string, so callers see
                // two different empty results.
                if (string.IsNullOrEmpty(key))
                    return null;

                byte[] encKey = Encoding.Unicode.GetBytes(key);
                MemoryStream mStream = new MemoryStream();
                CryptoStream encStream = new CryptoStream(mStream, des.CreateEncryptor(), CryptoStreamMode.Write);
                encStream.Write(encKey, 0, encKey.Length);
                // FlushFinalBlock writes the last padded block; without it the Base64 would lack
                // the final block.
                encStream.FlushFinalBlock();
                string retValue = Convert.ToBase64String(mStream.ToArray());
                mStream.Close();
                return retValue;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="key">需要解密的字符串</param>
        /// <returns>解密后的字符串</returns>
        private static string DeDes(string key)
        {
            try
            {
                if (string.IsNullOrEmpty(key))
                    return null;

                byte[] decKey = Convert.FromBase64String(key);
                MemoryStream mStream = new MemoryStream();
                CryptoStream decStream = new CryptoStream(mStream, des.CreateDecryptor(), CryptoStreamMode.Write);
                decStream.Write(decKey, 0, decKey.Length);
                decStream.FlushFinalBlock();
                // Decrypted bytes are read back as UTF-16, matching the encoding used in EnDes.
                string retValue = Encoding.Unicode.GetString(mStream.ToArray());
                mStream.Close();
                return retValue;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 解RSA
        /// </summary>
        /// <param name="key">机器码</param>
        /// <param name="sign">签名</param>
        /// <returns>验证是否通过</returns>
        private static bool DeRsa(string key, string sign)
        {
            try
            {
                if (string.IsNullOrEmpty(key))
                    return false;

                // Both strings are hex: the key gives the 16 MD5 bytes that were signed, and the
                // sign gives the signature. VerifyData hashes those bytes with MD5 and checks the
                // signature with the public key.
                byte[] keyValue = StringToByte(key);
                byte[] signValue = StringToByte(sign);
                return rsa.VerifyData(keyValue, "MD5", signValue);
            }
            catch
            {
                // Any exception, such as from a non-hex or odd-length signature, counts as a
                // failed check.
                return false;
            }
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <returns>验证是否通过</returns>
        public static bool Verify()
        {
            // Reads the key last saved by SetRegisterKey, so RegisterForm stores a key before
            // calling this.
            string registerKey = GetRegisterKey();

            if (string.IsNullOrEmpty(registerKey))
                return false;

            // The machine key is recomputed each time, so a key signed over another processor's ID
            // does not verify here.
            return DeRsa(GetMachineKey(), registerKey);
        }

        /// <summary>
        /// 是否必须校验
        /// </summary>
        /// <returns>是否必须校验</returns>
        public static bool IsNeedVerify()
        {
            DateTime installTime = GetInstallTime();

            // TotalDays is fractional: 29.5 days since install gives false, and 30 or more gives
            // true. The first call records the install time, so it returns false.
            if (DateTime.Now.Subtract(installTime).TotalDays < 30)
                return false;

            return true;
        }
    }
}
