using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

namespace AppLogging
{
    internal class RuntimeLog
    {
        private string pendingText;
        private DataTable activeTable;
        public static DataSet LogDataSet;
        public static string DefaultTitle;
        public static string CurrentSource;
        public static string PreviousSource;
        public static string Category;
        public static string SessionToken;
        public static string StartTimeText;
        public static List<string> Messages;
        public static Dictionary<string, string> Settings;

        static RuntimeLog()
        {
            LogDataSet = new DataSet();
            DefaultTitle = ConstantPool.StringTable.GetPhrase(236);
            CurrentSource = "";
            PreviousSource = "";
            Category = ConstantPool.StringTable.GetPhrase(248);
            // Set once, when the type is first used, in the current culture's format.
            StartTimeText = DateTime.Now.ToString();
            Messages = new List<string>();
            Settings = new Dictionary<string, string>();
        }
        /// <summary>
        /// Adds four tables to the static LogDataSet, so create only one instance: a second would
        /// add tables with the same names and the DataSet would throw.
        /// </summary>
        public RuntimeLog()
        {
            this.pendingText = null;
            this.activeTable = null;
            
            DataTable table = new DataTable(ConstantPool.StringTable.GetPhrase(0));
            LogDataSet.Tables.Add(table);

            table.Columns.Add("ElementID", typeof(int));
            table.Columns.Add("ElementCode", typeof(string));
            table.Columns.Add("ElementName", typeof(string));

            table = new DataTable(ConstantPool.StringTable.GetPhrase(62));
            LogDataSet.Tables.Add(table);

            table.Columns.Add("ElementID", typeof(int));
            table.Columns.Add("ElementCode", typeof(string));
            table.Columns.Add("ElementName", typeof(string));

            table = new DataTable(ConstantPool.StringTable.GetPhrase(92));
            LogDataSet.Tables.Add(table);

            table.Columns.Add("ElementID", typeof(int));
            table.Columns.Add("ElementCode", typeof(string));
            table.Columns.Add("ElementName", typeof(string));

            table = new DataTable(ConstantPool.StringTable.GetPhrase(122));
            LogDataSet.Tables.Add(table);

            table.Columns.Add("ElementCode", typeof(string));
            table.Columns.Add("ElementValue", typeof(string));
            table.Columns.Add("ElementType", typeof(int));
        }

        public static void WriteLogEntry(string b)
        {
            // Only the empty string is skipped; null still writes a line holding just the
            // timestamp.
            if (b != "")
            {
                // The file name is the current time formatted by phrase 188, so entries share a
                // file while that text stays the same.
                string str = DateTime.Now.ToString(ConstantPool.StringTable.GetPhrase(188)) + ".txt";
                try
                {
                    // Phrase 216 sits between the startup folder and the name, so it must supply
                    // any path separator.
                    FileInfo info = new FileInfo(Application.StartupPath + ConstantPool.StringTable.GetPhrase(216) + str);
                    if (!info.Exists)
                    {
                        using (StreamWriter writer = info.CreateText())
                        {
                            writer.WriteLine(DateTime.Now + @" " + b + @" ");
                            writer.Close();
                        }
                    }
                    else
                    {
                        using (StreamWriter writer = info.AppendText())
                        {
                            writer.WriteLine(DateTime.Now + @" " + b + @" ");
                            writer.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // File errors go only to the console and are not rethrown, so a failed log
                    // write never stops the caller.
                    Console.WriteLine(ex.Message);
                }
            }
        }
    }
}
