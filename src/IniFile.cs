namespace LPCDfu
{
    using System.IO;
    using IniParser;
    using IniParser.Model;

    /// <summary>
    /// The settings file (DFUUTIL.ini). Every write goes straight to the file, and a key that is
    /// not there reads as an empty string.
    /// </summary>
    public class IniFile
    {
        public string path;
        private readonly FileIniDataParser parser = new FileIniDataParser();
        private IniData data;

        public IniFile(string INIPath)
        {
            // As the Windows profile API does, the first of two equal keys counts.
            parser.Parser.Configuration.AllowDuplicateKeys = true;
            IniUpdate(INIPath);
        }

        /// <summary>
        /// Switches to another settings file and reads it.
        /// </summary>
        public void IniUpdate(string INIPath)
        {
            path = INIPath;
            data = File.Exists(path) ? parser.ReadFile(path) : new IniData();
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            data.Sections.AddSection(Section);
            data[Section][Key] = Value;
            parser.WriteFile(path, data);
        }

        public string IniReadValue(string Section, string Key)
        {
            return data[Section]?[Key] ?? "";
        }

        public bool StringToBool(string value)
        {
            return value == "1";
        }

        public string boolToString(bool value)
        {
            return value ? "1" : "0";
        }

        public int StringToInt(string value)
        {
            int result;
            int.TryParse(value, out result);
            return result;
        }

        public string intToString(int value)
        {
            return value.ToString();
        }
    }
}
