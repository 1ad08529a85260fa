/*
 * Records a timestamp in the current-user registry under "keyName\LAST_CALL_TIME", in the binary
 * value LastGVTime1, and later checks how old it is. WriteCallTime stores the current time,
 * ReadCallTime decodes it, and PointTimeCheckError compares it with now. RemoveErrorPoint deletes
 * the value. None of the methods create the subkey, so it must already exist for a write to
 * succeed. The public methods catch every exception and turn it into their failure result.
 */
using System;
using Microsoft.Win32;
using System.IO;

public class CFNCALL_POINT_TIME_CHECK
{
    private static string GetRegistrySubKeyPath(string keyName)
    {
        // Path.Combine joins with a backslash, so "MyApp" becomes "MyApp\LAST_CALL_TIME", a path
        // relative to the current-user hive.
        var regStr = Path.Combine(keyName ,"LAST_CALL_TIME");
        return regStr;
    }
    public static bool WriteCallTime(string keyName)
    {
		    RegistryKey registryKey = null;
        string subKeyName = GetRegistrySubKeyPath(keyName);		
			
			try
			{
                // The key is opened writable, and OpenSubKey returns null instead of creating a
                // missing key, so a missing key makes this method report false.
                registryKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
                if (registryKey != null)
				{											
					// ToBinary keeps the DateTimeKind along with the ticks, and GetBytes turns
					// that long into 8 bytes, which ReadCallTime reverses with ToInt64 and
					// FromBinary.
					registryKey.SetValue("LastGVTime1", BitConverter.GetBytes(DateTime.Now.ToBinary()), RegistryValueKind.Binary);
                    return true;
				}				
				return false;
			}
			catch (Exception ex)
			{ }
			finally
			{
				// This runs on every exit path, including the early returns inside the try, so the
				// handle is always released.
				if (registryKey != null)
					registryKey.Close();
				registryKey = null;
			}
			return false;		

    }
    // This method reads the LastGVTime1 value from the registry
    public static bool ReadCallTime(ref DateTime dateTime, string keyName)
    {
        RegistryKey registryKey = null;
        byte[] byteArray = null;
        string subKeyName = GetRegistrySubKeyPath(keyName);

        try
        {
            registryKey = Registry.CurrentUser.OpenSubKey(subKeyName);
            if (registryKey != null)
            {
                object value = registryKey.GetValue("LastGVTime1", null);
                if (value == null)
                    return false;
                // Any other stored value kind makes this cast throw, and the catch below turns
                // that into false; fewer than 8 bytes makes ToInt64 throw the same way.
                byteArray = (byte[])value;
                if (byteArray != null)
                {
                    long lValue = BitConverter.ToInt64(byteArray, 0);
                    DateTime dtConvert = DateTime.FromBinary(lValue);
                    // A local time that falls inside a daylight-saving gap is rejected rather than
                    // returned.
                    if (TimeZoneInfo.Local.IsInvalidTime(dtConvert))
                        return false;
                    else
                    {
                        dateTime = dtConvert;
                        return true;
                    }

                }
                return false;
            }
            return false;
        }
        catch (Exception ex)
        { }
        finally
        {
            if (registryKey != null)
                registryKey.Close();
            registryKey = null;
            byteArray = null;
        }
        return false;
    }

    public static bool PointTimeCheckError(string keyName)
    {
        try
        {
            // This value only satisfies the ref parameter, and it is replaced only when the read
            // succeeds.
            DateTime lastRunDate = DateTime.Now;
            if (ReadCallTime(ref lastRunDate, keyName))
            {
                var currentDate = DateTime.Now;
                TimeSpan timeDiff = currentDate.Subtract(lastRunDate);
                // A stamp written 8 days ago gives 192 hours, which is more than 168, so the
                // result is true; exactly 168 hours, or a clock set back, gives false.
                return timeDiff.TotalHours > 7 * 24; //7 Days
            }
            // A missing key, a missing value or an unreadable stamp all count as an error.
            return true;

        }
        catch (Exception ex)
        { }

        return true;
        
    }

    public static bool RemoveErrorPoint(string keyName)
    {
        RegistryKey key = null;
        try
        {
            string regPath = GetRegistrySubKeyPath(keyName);
            if ((key = Registry.CurrentUser.OpenSubKey(regPath, true)) != null)
            {
                // DeleteValue throws when the value is absent, and the catch then returns false.
                key.DeleteValue("LastGVTime1");
                return true;

            }
        }
        catch (Exception ex)
        { }
        finally
        {
            if (key != null)
                key.Close();
            key = null;
        }
        return false;
    }
}
