// Stand-in for the host application's shared report code: the report builder helper, the report
// options dialog and the standards report controller. The helper writes a plain XML document;
// the host's colour work is not rebuilt, so those steps add empty elements.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ATSIICore;
using ATSIICore.Data;
using ATSIICore.JobList;
using ATSIICore.Jobs;
using ATSIICore.Report;
using ATSIICore.Report.Data;
using GenericGUI;
using XRite.Utility.Collections;
using XRite.Utility.IniFile;
using XRite.Utility.Reporting;

namespace Report
{
    public class ReportBuilderHelper
    {
        readonly string reportName;
        readonly DBJobInformationDataSource jobInformationDataSource;
        XmlDocument document;
        int jobId;
        Set attributes;

        public ReportBuilderHelper(string reportName, DBJobInformationDataSource jobInformationDataSource, IDBJobReportDataSource jobReportDataSource, IJobColorResultsAverager averager, IJobColorResultCalculator calculator)
        {
            this.reportName = reportName;
            this.jobInformationDataSource = jobInformationDataSource;
        }

        /// <summary>The host's constructor for a run; the stand-in does not use the last two settings.</summary>
        public ReportBuilderHelper(string reportName, DBJobInformationDataSource jobInformationDataSource, IDBJobReportDataSource jobReportDataSource, IJobColorResultsAverager averager, IJobColorResultCalculator calculator, bool setting, int number)
            : this(reportName, jobInformationDataSource, jobReportDataSource, averager, calculator)
        {
        }

        public virtual bool IsG7 { get; set; }

        /// <summary>Starts a new document whose root element carries the report name.</summary>
        public virtual void InitReport(int jobId, Set attributes)
        {
            this.jobId = jobId;
            this.attributes = attributes;
            document = new XmlDocument();
            document.AppendChild(document.CreateElement("Report")).Attributes.Append(document.CreateAttribute("Name")).Value = reportName;
        }

        public virtual void CreateCommonElements()
        {
            AddElement("JobId").InnerText = jobId.ToString();
            AddElement("JobName").InnerText = jobInformationDataSource.GetJobName(jobId);
            AddElement("IsG7").InnerText = IsG7 ? "true" : "false";
        }

        public virtual void CreateColorPatchMap()
        {
            AddElement("ColorPatchMap");
        }

        public virtual void CreateFrontSheetInformation()
        {
            AddElement("FrontSheetInformation");
        }

        public virtual void CreateBackSheetInformation()
        {
            AddElement("BackSheetInformation");
        }

        public virtual void CalculateJobStatistics()
        {
            AddElement("JobStatistics");
        }

        public virtual void CreateAllAttributeElements()
        {
            foreach (object attribute in attributes)
                AddElement("Attribute").InnerText = attribute.ToString();
        }

        public virtual void CreateJobStatusElement()
        {
            AddElement("JobStatus");
        }

        public virtual XmlDocument GetXmlDocument()
        {
            return document;
        }

        /// <summary>Every attribute type is enabled on this machine.</summary>
        public static Dictionary<EAttributeType, bool> GetReportAttributeTypesFromLocalMachineConfiguration()
        {
            Dictionary<EAttributeType, bool> attributeTypes = new Dictionary<EAttributeType, bool>();
            foreach (EAttributeType attributeType in Enum.GetValues(typeof(EAttributeType)))
                attributeTypes[attributeType] = true;
            return attributeTypes;
        }

        XmlNode AddElement(string name)
        {
            return document.DocumentElement.AppendChild(document.CreateElement(name));
        }
    }

    public interface IReportOptionsDialogShower
    {
        /// <summary>Returns the chosen attributes, or null when the dialog is cancelled.</summary>
        Set ShowDialog();
    }

    public class ReportOptionsDialogShower : IReportOptionsDialogShower
    {
        const string SECTION = "Attributes";
        readonly Dictionary<EAttributeType, bool> attributes;
        readonly ReportOptionsModel model;
        readonly View.FrmReportOptions form;
        readonly IFormattedINIFile iniFile;
        readonly IWin32Window parent;

        public ReportOptionsDialogShower(Dictionary<EAttributeType, bool> attributes, ReportOptionsModel model, View.FrmReportOptions form, IFormattedINIFile iniFile, IWin32Window parent)
        {
            this.attributes = attributes;
            this.model = model;
            this.form = form;
            this.iniFile = iniFile;
            this.parent = parent;
        }

        /// <summary>
        /// Lists the enabled attributes, checked as the INI file says; OK saves the choice back to it.
        /// </summary>
        public Set ShowDialog()
        {
            form.AttributeList.Items.Clear();
            foreach (KeyValuePair<EAttributeType, bool> attribute in attributes)
            {
                if (attribute.Value)
                    form.AttributeList.Items.Add(attribute.Key, iniFile.ReadString(SECTION, attribute.Key.ToString()) == bool.TrueString);
            }
            if (form.ShowDialog(parent) != DialogResult.OK)
                return null;

            Set chosen = new Set();
            foreach (EAttributeType attributeType in form.AttributeList.Items)
            {
                bool isChecked = form.AttributeList.CheckedItems.Contains(attributeType);
                iniFile.WriteString(SECTION, attributeType.ToString(), isChecked.ToString());
                if (isChecked)
                    chosen.Add(attributeType);
            }
            model.Attributes = chosen;
            return chosen;
        }
    }

    public class StandardsReportController
    {
        readonly FrmJobChooserView jobChooserView;
        readonly string reportStylesPath;
        readonly ReportGenerator reportGenerator;
        readonly IReportBuilder builder;
        readonly IReportOptionsDialogShower reportOptionsDialogShower;
        readonly ShowerWaitDialog waitDialog;

        /// <summary>The job data source, INI file factory, data source factory, attribute types,
        /// the part passed as null and the job locker are the host's; the stand-in does not use them.</summary>
        public StandardsReportController(FrmJobChooserView jobChooserView, IJobDataSource jobDataSource, string reportStylesPath, ReportGenerator reportGenerator, INIFileFactory iniFileFactory, ReportDataSourceFactory reportDataSourceFactory, IReportBuilder builder, Dictionary<EAttributeType, bool> attributeTypes, IReportOptionsDialogShower reportOptionsDialogShower, object unused, ShowerWaitDialog waitDialog, IJobLocker jobLocker)
        {
            this.jobChooserView = jobChooserView;
            this.reportStylesPath = reportStylesPath;
            this.reportGenerator = reportGenerator;
            this.builder = builder;
            this.reportOptionsDialogShower = reportOptionsDialogShower;
            this.waitDialog = waitDialog;
        }

        /// <summary>Job chooser, report options, then the report of the chosen job.</summary>
        public void Run()
        {
            if (jobChooserView.ShowDialog() != DialogResult.OK || jobChooserView.SelectedJobId < 0)
                return;
            Set attributes = reportOptionsDialogShower.ShowDialog();
            if (attributes == null)
                return;

            waitDialog.Show();
            try
            {
                builder.PrepareForReport(reportGenerator.GetReportFile(reportStylesPath));
                reportGenerator.Generate(builder.GenerateReport(jobChooserView.SelectedJobId, attributes), reportStylesPath);
            }
            finally
            {
                waitDialog.Hide();
            }
        }
    }
}

namespace Report.View
{
    public class FrmReportOptions : Form
    {
        public readonly CheckedListBox AttributeList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public FrmReportOptions()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Text = "Report options";
            Controls.Add(AttributeList);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
