/*
 * Reads and writes INI file values through the Windows kernel32 profile-string functions, always
 * using the path given to the constructor.
 */
using System;    
using System.Runtime.InteropServices;
using System.Text;


namespace Ini
{
    public class IniFile
    {
            public string path;    
		    [DllImport("kernel32")]    
		    private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);    
		    [DllImport("kernel32")]    
		    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
	
		    public IniFile(string INIPath)    
		    {        
				    path = INIPath;    
		    }    
		    public void IniWriteValue(string Section, string Key, string Value)    
		    {        
				    WritePrivateProfileString(Section, Key, Value, path); 
		    }   
		    /// <summary>
		    /// Reads into a 255-character buffer, so longer values come back cut off. A missing key
		    /// returns the empty default, and surrounding whitespace is trimmed before returning.
		    /// </summary>
		    public string IniReadValue(string Section,string Key)    
		    {        
				    StringBuilder temp = new StringBuilder(255);        
				    GetPrivateProfileString(Section, Key, string.Empty, temp, 255, path);        
				    return temp.ToString().Trim();    
		    }

		
    }
}
