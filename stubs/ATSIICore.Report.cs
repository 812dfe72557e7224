// Stand-in for the host application's report library: the interfaces the G7 report implements or
// is handed, and plain classes behind them. The host's colour calculations are not rebuilt.
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using AlraLio.Localization;
using XRite.Utility.Collections;

namespace ATSIICore.Report
{
    public interface IReport
    {
        void Run(IWin32Window parent);
        string GetName();
    }

    public interface IReportBuilder
    {
        XmlDocument GenerateReport(int jobId, Set attributes);
        void PrepareForReport(string filename);
        bool IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType patchType, EAttributeType attributeType);
    }

    public interface IJobColorResultCalculator
    {
    }

    public class JobColorResultCalculator : IJobColorResultCalculator
    {
    }

    public interface IJobColorResultsAverager
    {
    }

    public class JobColorResultsAverager : IJobColorResultsAverager
    {
        public JobColorResultsAverager()
        {
        }

        public JobColorResultsAverager(IJobColorResultCalculator calculator)
        {
        }
    }

    public interface IDBJobReportDataSource
    {
    }

    public class DBJobReportDataSource : IDBJobReportDataSource
    {
    }

    public class DBJobInformationDataSource
    {
        readonly DataSet database;

        protected DBJobInformationDataSource()
        {
        }

        public DBJobInformationDataSource(DataSet database)
        {
            this.database = database;
        }

        public string GetJobName(int jobId)
        {
            foreach (DataRow row in database.Tables["Job"].Rows)
            {
                if (Convert.ToInt32(row["JobId"]) == jobId)
                    return (string)row["JobName"];
            }
            return null;
        }
    }

    public class ReportOptionsModel
    {
        /// <summary>The attributes chosen in the report options dialog.</summary>
        public Set Attributes;
    }

    public class ResourceBundleReport : ResourceBundle
    {
        static ResourceBundleReport resourceBundle;

        public static ResourceBundle GetResourceBundle()
        {
            if (resourceBundle == null)
                resourceBundle = new ResourceBundleReport();
            return resourceBundle;
        }

        protected override string GetResXStringLocation()
        {
            return "Stubs.ReportStrings";
        }
    }
}

namespace ATSIICore.Report.Data
{
    public class ReportDataSourceFactory
    {
        public IDBJobReportDataSource CreateJobReportDataSource()
        {
            return new DBJobReportDataSource();
        }
    }
}
