// Stand-in for the host application's ATSIICore library: only the types and members that the G7
// report calls. The host's SQL Server database is replaced by an XML file read into a DataSet.
using System;
using System.Data;
using System.IO;
using XRite.Utility.Application;

namespace ATSIICore
{
    public enum EAttributeType
    {
        AverageAimIndex,
        SolidISO12647Limits,
        ProofSheetSerialNumber,
        ReferencePrintingConditionsReviewCondition,
        G7xColorAimCgats,
        BIndex,
        MediaType,
        AIMDensity,
        G7xGrayAimDensity,
        G7xGrayAimPercentTint
    }

    public class ColorBar
    {
        public enum EPatchType { None, Solid, GrayTint, GrayBalance, Midtone, MidtoneOverprint, Other }
    }

    public class TargetColorNamer
    {
    }

    public interface IConfigurationSettings
    {
        bool IsDensityOnly();
    }

    public static class ConfigurationSettingsFactory
    {
        public static IConfigurationSettings GetConfigurationSettings(EApplicationType applicationType)
        {
            return new ConfigurationSettings();
        }

        class ConfigurationSettings : IConfigurationSettings
        {
            public bool IsDensityOnly()
            {
                return false;
            }
        }
    }

    public static class ATSIIAppsHelper
    {
        /// <summary>
        /// The job database: table Job (JobId, JobName, Standard), read from the XML file that the
        /// environment variable JOB_DATABASE names.
        /// </summary>
        public static DataSet GetSqlConnection()
        {
            DataSet database = new DataSet();
            database.ReadXml(Environment.GetEnvironmentVariable("JOB_DATABASE"));
            return database;
        }
    }

    public static class FileFinder
    {
        public static string GetReportStylesFullPath()
        {
            return Directory.GetCurrentDirectory();
        }
    }
}

namespace ATSIICore.Targets
{
    public enum EStandardType { G7 }
}

namespace ATSIICore.UI
{
    public class KomoriApplicationLevel
    {
    }

    public class AUIUtility
    {
        public AUIUtility(KomoriApplicationLevel level, EApplicationType applicationType)
        {
        }

        public bool IsKomoriApplication()
        {
            return false;
        }
    }
}

namespace ATSIICore.Standards.G7
{
    public class G7Utility
    {
    }
}

namespace ATSIICore.Data
{
    public interface IJobDataSource
    {
    }

    public class JobDataSourceFactory
    {
        public IJobDataSource CreateJobDataSource()
        {
            return new JobDataSource();
        }

        class JobDataSource : IJobDataSource
        {
        }
    }
}

namespace ATSIICore.Jobs
{
    public interface IJobLocker
    {
    }

    public class JobLocker : IJobLocker
    {
        public JobLocker(ATSIICore.Data.IJobDataSource jobDataSource, GenericGUI.ShowerWaitDialog waitDialog)
        {
        }
    }
}
