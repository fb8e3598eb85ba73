namespace ControlTextExtraction
{
    /// <summary>
    /// Bet configuration from the main window's reference-data INI file: section = rule type,
    /// key = target + key, lists separated by '|'. An empty keyed entry falls back to the target's own.
    /// </summary>
    static class ControlValueExtractor
    {
        public static string ReadIniValue(string target, string ruleType, string key)
        {
            return new IntelligentPlanning.IniFile(System.IO.Directory.GetCurrentDirectory() + ConstantPool.StringTable.GetPhrase(9088)).ReadValue(ruleType, target + key);
        }

        public static string[] ReadExtractionSettings(string target, string ruleType, string key)
        {
            string value = ReadIniValue(target, ruleType, key);
            if (value == "") value = ReadIniValue(target, ruleType, "");
            return value.Split('|');
        }
    }
}
