/*
 * Runs the G7 report end to end in a fresh temporary folder and checks the report file it writes,
 * then checks a few of the report's resource strings. The run test first makes that folder the
 * current directory, writes an XML job database and an INI file there, and points JOB_DATABASE at
 * the database. A timer presses OK on each modal dialog, so Run returns without anyone clicking.
 * The finally block puts the working directory back and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AlraLio.Localization;
using NUnit.Framework;

namespace G7Report
{
    /// <summary>
    /// Runs the G7 report as the host does, pressing OK on each modal dialog, and reads the report
    /// file it writes.
    /// </summary>
    [TestFixture]
    public class TestG7Report
    {
        [Test]
        public void test_Run_WritesReportOfChosenG7Job()
        {
            // The stubs take the INI path and the report styles path from the current directory,
            // so the test's files and the report end up in this folder.
            string previousDirectory = Directory.GetCurrentDirectory();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            // Only job 2 has Standard G7, so the chooser lists just "G7 job" and selects it as the
            // first item.
            File.WriteAllText("jobs.xml", "<Jobs><Job><JobId>1</JobId><JobName>ISO job</JobName><Standard>ISO</Standard></Job>"
                + "<Job><JobId>2</JobId><JobName>G7 job</JobName><Standard>G7</Standard></Job></Jobs>");
            Environment.SetEnvironmentVariable("JOB_DATABASE", Path.Combine(folder, "jobs.xml"));
            // "True" equals bool.TrueString, so MediaType starts checked in the options dialog and
            // is the only attribute chosen.
            File.WriteAllText("JobSummaryReport.ini", "[Attributes]\nMediaType=True\n");
            Timer pressOk = new Timer { Interval = 200 };
            pressOk.Tick += delegate
            {
                // ToArray takes a copy because clicking OK closes the form, which changes
                // OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // The wait dialog is shown modelessly and has no AcceptButton, so it must be
                    // skipped.
                    if (form.Modal)
                        form.AcceptButton.PerformClick();
                }
            };
            try
            {
                pressOk.Start();
                new G7Report().Run(null);

                XmlDocument document = new XmlDocument();
                document.Load(Path.Combine(folder, "JobSummaryReport.xml"));
                XmlElement report = document.DocumentElement;
                Assert.AreEqual("G7 Report", report.GetAttribute("Name"));
                Assert.AreEqual("G7 job", report["JobName"].InnerText);
                Assert.AreEqual("true", report["IsG7"].InnerText);
                Assert.AreEqual(1, report.GetElementsByTagName("Attribute").Count);
                Assert.AreEqual("MediaType", report["Attribute"].InnerText);
            }
            finally
            {
                pressOk.Dispose();
                Directory.SetCurrentDirectory(previousDirectory);
                Directory.Delete(folder, true);
            }
        }

        [Test]
        public void test_ResourceBundleG7Report_Strings()
        {
            IResourceBundle bundle = new ResourceBundleG7Report();
            Assert.AreEqual("Top Sheet Side Information", bundle.GetTranslatedString("Top Sheet Side Information1"));
            Assert.IsTrue(bundle.KeyExists("Job Summary"));
            Assert.IsFalse(bundle.KeyExists("No Such Key"));
        }
    }
}
