// Stand-in for the host's XRite.Utility library: INI files, the report generator, a set, the
// application type, and the Rhino Mocks test base on Moq (Rhino Mocks is not to be had here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Moq;
using NUnit.Framework;
using XRite.Utility.Application;

namespace XRite.Utility
{
    /// <summary>INI files live in the current directory.</summary>
    public class FileLocationHelper
    {
        public FileLocationHelper(bool isKomoriApplication, EApplicationType applicationType, bool isDensityOnly)
        {
        }

        public string GetIniFilePath(string name)
        {
            return Path.Combine(Directory.GetCurrentDirectory(), name);
        }
    }
}

namespace XRite.Utility.Application
{
    public enum EApplicationType { PressSide }

    public class ApplicationTypeModel
    {
        public EApplicationType ApplicationType
        {
            get { return EApplicationType.PressSide; }
        }
    }
}

namespace XRite.Utility.Collections
{
    public class Set : HashSet<object>
    {
    }
}

namespace XRite.Utility.IniFile
{
    public interface IFormattedINIFile
    {
        /// <summary>The value of key in [section], or null when there is none.</summary>
        string ReadString(string section, string key);
        void WriteString(string section, string key, string value);
    }

    public class INIFileFactory
    {
        readonly FileLocationHelper fileLocationHelper;

        public INIFileFactory(FileLocationHelper fileLocationHelper)
        {
            this.fileLocationHelper = fileLocationHelper;
        }

        public IFormattedINIFile CreateINIFile(string name)
        {
            return new FormattedINIFile(fileLocationHelper.GetIniFilePath(name));
        }

        /// <summary>A "[section]" line opens a section; "key=value" lines follow it.</summary>
        class FormattedINIFile : IFormattedINIFile
        {
            readonly string path;

            public FormattedINIFile(string path)
            {
                this.path = path;
            }

            public string ReadString(string section, string key)
            {
                string currentSection = null;
                foreach (string line in ReadLines())
                {
                    if (line.StartsWith("["))
                        currentSection = line.Trim('[', ']');
                    else if (currentSection == section && line.StartsWith(key + "="))
                        return line.Substring(key.Length + 1);
                }
                return null;
            }

            public void WriteString(string section, string key, string value)
            {
                List<string> lines = ReadLines();
                int index = lines.IndexOf("[" + section + "]");
                if (index < 0)
                {
                    lines.Add("[" + section + "]");
                    index = lines.Count - 1;
                }
                for (index++; index < lines.Count && !lines[index].StartsWith("[") && !lines[index].StartsWith(key + "="); index++)
                {
                }
                if (index < lines.Count && lines[index].StartsWith(key + "="))
                    lines[index] = key + "=" + value;
                else
                    lines.Insert(index, key + "=" + value);
                File.WriteAllLines(path, lines);
            }

            List<string> ReadLines()
            {
                return new List<string>(File.Exists(path) ? File.ReadAllLines(path) : new string[0]);
            }
        }
    }
}

namespace XRite.Utility.Reporting
{
    /// <summary>Writes a report document to &lt;folder&gt;/&lt;templateName&gt;.xml.</summary>
    public class ReportGenerator
    {
        readonly string templateName;

        public ReportGenerator(string templateName)
        {
            this.templateName = templateName;
        }

        public string GetReportFile(string folder)
        {
            return Path.Combine(folder, templateName + ".xml");
        }

        public void Generate(XmlDocument document, string folder)
        {
            document.Save(GetReportFile(folder));
        }
    }
}

namespace XRite.Utility.Rhino
{
    /// <summary>Each test gets a new strict repository; ReplayAndVerify runs the test, then verifies every mock.</summary>
    public abstract class MockTestClass
    {
        protected MockRepository Mocks;

        [SetUp]
        public void SetUp()
        {
            Mocks = new MockRepository(MockBehavior.Strict);
            SetupImpl();
        }

        protected abstract void SetupImpl();

        protected void ReplayAndVerify(Action test)
        {
            test();
            Mocks.VerifyAll();
        }
    }

    public static class MockRepositoryExtensions
    {
        public static T CreateMock<T>(this MockRepository mocks, params object[] constructorArguments) where T : class
        {
            return mocks.Create<T>(constructorArguments).Object;
        }
    }
}
