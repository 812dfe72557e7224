/*
 * Builds the XML document for a G7 report by driving a shared ReportBuilderHelper through a fixed
 * series of steps. It also decides which attribute types apply to each patch type. The helper
 * holds the report state between steps, so GenerateReport must call the steps in order and return
 * the document the helper has built.
 */
using System.Xml;
using ATSIICore;
using ATSIICore.Report;
using ATSIICore.Standards.G7;
using XRite.Utility;
using XRite.Utility.Collections;

namespace G7Report
{
    public class G7ReportBuilder : IReportBuilder
    {
        /// <summary>
        /// The runtime constructor creates this itself, while the test constructor takes it as a
        /// parameter.
        /// </summary>
        G7Utility g7Utility;
        TargetColorNamer targetColorNamer;
        readonly IJobColorResultCalculator calculator;
        readonly IJobColorResultsAverager averager;
        readonly Report.ReportBuilderHelper helper;
        readonly DBJobInformationDataSource jobInformationDataSource;

        /// <summary>
        /// Constructor used in the non-test runtime environment
        /// </summary>
        /// <param name="calculator">the IJobColorResultCalculator to use</param>
        /// <param name="averager">the IJobColorResultsAverager to use</param>
        /// <param name="helper">the report builder helper to use</param>
        /// <param name="jobInformationDataSource">the DBJobInformationDataSource to use</param>
        internal G7ReportBuilder(IJobColorResultCalculator calculator,
                                 IJobColorResultsAverager averager,
                                 Report.ReportBuilderHelper helper,
                                 DBJobInformationDataSource jobInformationDataSource)
        {
            this.calculator = calculator;
            this.averager = averager;
            this.helper = helper;
            this.jobInformationDataSource = jobInformationDataSource;
            g7Utility = new G7Utility();
            targetColorNamer = new TargetColorNamer();
        }

        /// <summary>
        /// Constructor only used in tests
        /// </summary>
        /// <param name="g7Utility">instance of G7Utility</param>
        /// <param name="helper">the report builder helper to use</param>
        /// <param name="jobInformationDataSource">the DBJobInformationDataSource to use</param>
        internal G7ReportBuilder(G7Utility g7Utility,
                                 Report.ReportBuilderHelper helper,
                                 DBJobInformationDataSource jobInformationDataSource)
        {
            // Only the three given dependencies are assigned here, so calculator, averager and
            // targetColorNamer are left unset.
            this.g7Utility = g7Utility;
            this.helper = helper;
            this.jobInformationDataSource = jobInformationDataSource;
        }

        #region IReportBuilder members
        public XmlDocument GenerateReport(int jobId, Set attributes)
        {
            // InitReport receives the job id and attributes and runs before anything else. IsG7 is
            // set next, so the flag is already true when the first Create step runs.
            helper.InitReport(jobId, attributes);
            helper.IsG7 = true;
            helper.CreateCommonElements();
            helper.CreateColorPatchMap();
            helper.CreateFrontSheetInformation();
            helper.CreateBackSheetInformation();
            // Statistics are calculated after the information for both sheets is created and
            // before the attribute elements are written.
            helper.CalculateJobStatistics();
            helper.CreateAllAttributeElements();
            helper.CreateJobStatusElement();
            // The document comes straight from the helper, and this builder adds nothing of its
            // own.
            return helper.GetXmlDocument();
        }

        /// <summary>
        /// The G7 builder needs no preparation, so the file name is ignored.
        /// </summary>
        public void PrepareForReport(string filename)
        {
        }

        public bool IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType patchType, EAttributeType attributeType)
        {
            // Gray tint patches accept only the two G7x gray aim attributes. For example, GrayTint
            // with AIMDensity returns false, while Solid with AIMDensity returns true because
            // every other patch type accepts any attribute.
            if (patchType == ColorBar.EPatchType.GrayTint)
            {
                if (attributeType == EAttributeType.G7xGrayAimDensity || attributeType == EAttributeType.G7xGrayAimPercentTint)
                    return true;
                return false;
            }
            return true;
        }
        #endregion
    }
}
