/*
 * Creates G7 report builders. The constructor keeps the given calculator and averager and makes
 * one resource bundle; each CreateReportBuilder call then builds new helpers around the supplied
 * XML document and data sources, and wraps them in a common builder that a G7ReportBuilder uses.
 */
using System.Xml;
using ATSIICore.Report;
using ATSIICore;
using ATSIICore.Standards.G7;
using AlraLio.IO;
using AlraLio.Localization;
using AlraLio.Utility;

namespace G7Report
{
    public class G7ReportBuilderFactory : IReportBuilderFactory
	{
		private readonly IJobColorResultsAverager averager;
		private readonly IJobColorResultCalculator calculator;
		private readonly IResourceBundle resources;

		public G7ReportBuilderFactory(IJobColorResultCalculator calculator, IJobColorResultsAverager averager)
		{
			this.calculator = calculator;
			this.averager = averager;
			// Made once per factory, so every builder this factory returns shares the same bundle.
			resources = new ResourceBundleG7Report();
		}

		public virtual IReportBuilder CreateReportBuilder(string reportFilename, DBJobInformationDataSource jobInformationDataSource, IDBJobReportDataSource jobReportDataSource, XmlDocument xmlDocument)
		{
			// The averager and calculator given to the constructor reach the report only through
			// this helper.
			var reportBuilderHelper = new Report.ReportBuilderHelper(xmlDocument, resources, jobReportDataSource, averager, calculator);

			var fileUtility = new FileUtility();
            var targetColorNamer = new TargetColorNamer();
            var g7Utility = new G7Utility();
			var xmlHelper = new XmlHelper();
			var systemHelper = new SystemHelper();
		    var reportDataManager = new Report.ReportDataManager();
		    // This FileUtility instance is also handed to the common builder below, so both use
		    // one object.
		    var reportStructureBuilder = new Report.ReportStructureBuilder(fileUtility);

			// The same xmlDocument goes to both the helper and the common builder, so both work on
			// one document.
			return new G7ReportBuilder(new Report.ReportBuilderCommon(reportBuilderHelper, reportStructureBuilder, xmlHelper, jobInformationDataSource, reportDataManager, xmlDocument, resources, fileUtility, systemHelper, "G7Report"), g7Utility, targetColorNamer);
		}

		public string ReportPrefix
		{
			get { return string.Empty; }
		}
	}
}
