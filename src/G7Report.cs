/*
 * Assembles and launches the G7 report workflow. Run builds the collaborators the report needs up
 * front: the application type and configuration, an INI file factory, a job chooser limited to G7
 * jobs, data sources, the calculator and averager, the report builder and its helper, the options
 * dialog shower and a job locker. It then hands them to a StandardsReportController and starts it.
 * GetName supplies the localized report name that the helper is given.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Data;
using ATSIICore.JobList;
using ATSIICore.Jobs;
using ATSIICore.Report;
using ATSIICore.Report.Data;
using ATSIICore.Targets;
using ATSIICore.UI;
using GenericGUI;
using XRite.Utility;
using XRite.Utility.Application;
using XRite.Utility.IniFile;
using XRite.Utility.Reporting;

namespace G7Report
{
    public class G7Report : IReport
    {
        public void Run(IWin32Window parent)
        {
            // The application type is resolved once here and reused below for the Komori check,
            // the configuration settings and the file locations, so all three agree.
            ApplicationTypeModel applicationTypeModel = new ApplicationTypeModel();
            EApplicationType applicationType = applicationTypeModel.ApplicationType;
            AUIUtility auiUtility = new AUIUtility(new KomoriApplicationLevel(), applicationType);
            bool isKomoriApplication = auiUtility.IsKomoriApplication();
            IConfigurationSettings configurationSettings = ConfigurationSettingsFactory.GetConfigurationSettings(applicationType);

            // The file location helper takes the Komori flag, the application type and whether the
            // configuration is density-only, so INI files opened through this factory follow those
            // three settings.
            INIFileFactory iniFileFactory = new INIFileFactory(new FileLocationHelper(isKomoriApplication, applicationType, configurationSettings.IsDensityOnly()));

            // Only jobs of the G7 standard type are loaded from the database into the chooser
            // list.
            ModelJobChooser modelJobChooser = new ModelJobChooser(new JobListFactory().CreateJobListFromDBFiltered(EStandardType.G7));

            FrmJobChooserView jobChooserView = new FrmJobChooserView();
            Shower jobChooserViewShowHideHelper = new Shower(jobChooserView);
            // The controller is created only to connect the view, the model and the show/hide
            // helper, and no reference to it is kept here.
            new ControllerJobChooser(jobChooserView, modelJobChooser, jobChooserViewShowHideHelper);

            IJobDataSource jobDataSource = new JobDataSourceFactory().CreateJobDataSource();

            // Both the generator and the options INI file below use the JobSummaryReport name.
            ReportGenerator reportGenerator = new ReportGenerator("JobSummaryReport");

            ShowerWaitDialog showerWaitDialog = new ShowerWaitDialog(null);

            IJobColorResultCalculator jobColorResultCalculator = new JobColorResultCalculator();
            // One calculator instance is shared by the averager, the helper and the builder, so
            // all of them compute color results the same way.
            IJobColorResultsAverager jobColorResultsAverager = new JobColorResultsAverager(jobColorResultCalculator);

            ReportDataSourceFactory reportDataSourceFactory = new ReportDataSourceFactory();
            IDBJobReportDataSource jobReportDataSource = reportDataSourceFactory.CreateJobReportDataSource();
            DBJobInformationDataSource jobInformationDataSource = new DBJobInformationDataSource(ATSIIAppsHelper.GetSqlConnection());

            // The helper is named with GetName and receives the same data source, averager and
            // calculator that the builder gets on the next line.
            Report.ReportBuilderHelper helper = new Report.ReportBuilderHelper(GetName(), jobInformationDataSource, jobReportDataSource, jobColorResultsAverager, jobColorResultCalculator, false, -1);
            G7ReportBuilder builder = new G7ReportBuilder(jobColorResultCalculator, jobColorResultsAverager, helper, jobInformationDataSource);

            // The attribute selections read from local machine configuration go to both the
            // options dialog shower and the controller, so both work from one dictionary.
            Dictionary<EAttributeType, bool> attributesDictionary = Report.ReportBuilderHelper.GetReportAttributeTypesFromLocalMachineConfiguration();
            ReportOptionsModel reportOptionsModel = new ReportOptionsModel();

            Report.View.FrmReportOptions frmReportOptions = new Report.View.FrmReportOptions();
            IFormattedINIFile iniFile = iniFileFactory.CreateINIFile(@"JobSummaryReport.ini");
            Report.IReportOptionsDialogShower reportOptionsDialogShower = new Report.ReportOptionsDialogShower(attributesDictionary, reportOptionsModel, frmReportOptions, iniFile, parent);

            IJobLocker jobLocker = new JobLocker(jobDataSource, showerWaitDialog);
            Report.StandardsReportController controller = new Report.StandardsReportController(jobChooserView, jobDataSource, FileFinder.GetReportStylesFullPath(), reportGenerator, iniFileFactory, reportDataSourceFactory, builder, attributesDictionary, reportOptionsDialogShower, null, showerWaitDialog, jobLocker);
            // Control passes to the controller only after all its collaborators exist, since its
            // constructor takes every one of them.
            controller.Run();
        }

        public string GetName()
        {
            // The visible name is a lookup in the report resource bundle keyed by the text G7
            // Report, so it follows whatever that bundle holds.
            return ATSIICore.Report.ResourceBundleReport.GetResourceBundle().GetString("G7 Report");
        }
    }
}
