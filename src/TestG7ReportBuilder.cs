/*
 * NUnit tests for G7ReportBuilder, built on the MockTestClass base. SetupImpl creates mocked
 * collaborators and a builder. The tests then check that PrepareForReport can be called, that gray
 * tint patches accept only the two G7x gray aim attributes, and that other patch types accept
 * every attribute value tried. A further test checks that GenerateReport calls the helper's steps
 * in the required order and returns the helper's document. Each check runs inside ReplayAndVerify
 * from the base class.
 */
using System.Xml;
using ATSIICore;
using ATSIICore.Report;
using ATSIICore.Standards.G7;
using Moq;
using NUnit.Framework;
using XRite.Utility;
using XRite.Utility.Collections;
using XRite.Utility.Rhino;

namespace G7Report
{
    [TestFixture]
    public class TestG7ReportBuilder : MockTestClass
    {
        /// <summary>
        /// The builder under test, created in SetupImpl with the runtime constructor from mocked
        /// collaborators.
        /// </summary>
        G7ReportBuilder _g7ReportBuilder;
        /// <summary>
        /// These are created as mocks in SetupImpl alongside the builder's dependencies, but the
        /// builder itself is not given them.
        /// </summary>
        TargetColorNamer _targetColorNamer;
        G7Utility _g7Utility;

        protected override void SetupImpl()
        {
            _g7Utility = Mocks.CreateMock<G7Utility>();
            _targetColorNamer = Mocks.CreateMock<TargetColorNamer>();
            var jobInformationDataSource = Mocks.CreateMock<DBJobInformationDataSource>();
            IDBJobReportDataSource jobReportDataSource = Mocks.CreateMock<DBJobReportDataSource>();
            IJobColorResultsAverager averager = Mocks.CreateMock<JobColorResultsAverager>();
            IJobColorResultCalculator calculator = Mocks.CreateMock<JobColorResultCalculator>();

            // The helper mock gets the report name plus the mocked data sources, averager and
            // calculator. The same averager and calculator go to the builder, matching how
            // G7Report wires them.
            var helper = Mocks.CreateMock<Report.ReportBuilderHelper>("ReportName", jobInformationDataSource, jobReportDataSource, averager, calculator);
            _g7ReportBuilder = new G7ReportBuilder(calculator, averager, helper, jobInformationDataSource);
        }

        [Test]
        public void test_PrepareForReport()
        {
            // This passes as long as the call completes inside ReplayAndVerify without throwing.
            ReplayAndVerify(delegate()
            {
                //since there is nothing interesting about PrepareForReport worth checking, I just call it here
                _g7ReportBuilder.PrepareForReport("filename");
            });
        }

        [Test]
        public void test_isAttributeTypeValidForPatchTypeForReportType_GrayTint()
        {
            ReplayAndVerify(delegate()
            {
                // Eight attributes outside the G7x gray aim pair must be rejected for gray tint,
                // including G7xColorAimCgats, a G7x attribute that is not a gray aim.
                Assert.IsFalse(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.AverageAimIndex));
                Assert.IsFalse(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.SolidISO12647Limits));
                Assert.IsFalse(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.ProofSheetSerialNumber));
                Assert.IsFalse(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.ReferencePrintingConditionsReviewCondition));
                Assert.IsFalse(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.G7xColorAimCgats));
                Assert.IsFalse(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.BIndex));
                Assert.IsFalse(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.MediaType));
                Assert.IsFalse(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.AIMDensity));
                // Only these two attributes pass for gray tint.
                Assert.IsTrue(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.G7xGrayAimDensity));
                Assert.IsTrue(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayTint, EAttributeType.G7xGrayAimPercentTint));
            });
        }

        [Test]
        public void test_isAttributeTypeValidForPatchTypeForReportType_NotGrayTint()
        {
            ReplayAndVerify(delegate()
            {
                // Casting 0 through 27 to EAttributeType tries 28 integer values without naming
                // them. For example, (EAttributeType)0 with Solid must return true, because only
                // the gray tint branch can return false.
                for (int i = 0; i < 28; i++)
                {
                    Assert.IsTrue(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.Solid, (EAttributeType)i));
                }
                for (int i = 0; i < 28; i++)
                {
                    Assert.IsTrue(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.GrayBalance, (EAttributeType)i));
                }
                for (int i = 0; i < 28; i++)
                {
                    Assert.IsTrue(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.Midtone, (EAttributeType)i));
                }
                for (int i = 0; i < 28; i++)
                {
                    Assert.IsTrue(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.MidtoneOverprint, (EAttributeType)i));
                }
                for (int i = 0; i < 28; i++)
                {
                    // None and Other are covered as well, so every patch type tried except
                    // GrayTint is expected to accept all 28 values.
                    Assert.IsTrue(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.None, (EAttributeType)i));
                }
                for (int i = 0; i < 28; i++)
                {
                    Assert.IsTrue(_g7ReportBuilder.IsAttributeTypeValidForPatchTypeForReportType(ColorBar.EPatchType.Other, (EAttributeType)i));
                }
            });
        }

        /// <summary>
        /// The helper's steps must run in the written order, with IsG7 set after InitReport and
        /// before the first Create step; the helper's document is returned.
        /// </summary>
        [Test]
        public void test_GenerateReport_StepOrder()
        {
            // A separate helper mock with null collaborators is enough here, because
            // GenerateReport only calls the helper.
            var helper = Mocks.CreateMock<Report.ReportBuilderHelper>("ReportName", null, null, null, null);
            var helperMock = Mock.Get(helper);
            var attributes = new Set();
            var document = new XmlDocument();
            // Every setup is joined to one MockSequence, so Moq matches the calls only in the
            // order listed, with the IsG7 setter placed between InitReport and
            // CreateCommonElements.
            var sequence = new MockSequence();
            // The job id 7 and this exact attributes instance must reach InitReport unchanged.
            helperMock.InSequence(sequence).Setup(h => h.InitReport(7, attributes));
            helperMock.InSequence(sequence).SetupSet(h => h.IsG7 = true);
            helperMock.InSequence(sequence).Setup(h => h.CreateCommonElements());
            helperMock.InSequence(sequence).Setup(h => h.CreateColorPatchMap());
            helperMock.InSequence(sequence).Setup(h => h.CreateFrontSheetInformation());
            helperMock.InSequence(sequence).Setup(h => h.CreateBackSheetInformation());
            helperMock.InSequence(sequence).Setup(h => h.CalculateJobStatistics());
            helperMock.InSequence(sequence).Setup(h => h.CreateAllAttributeElements());
            helperMock.InSequence(sequence).Setup(h => h.CreateJobStatusElement());
            // GetXmlDocument comes last and returns a known document, so the result can be
            // compared by reference.
            helperMock.InSequence(sequence).Setup(h => h.GetXmlDocument()).Returns(document);

            ReplayAndVerify(delegate()
            {
                // The builder is given a null calculator, averager and data source, which works
                // because GenerateReport uses only the helper. AreSame requires the very document
                // that the helper returned.
                Assert.AreSame(document, new G7ReportBuilder(null, null, helper, null).GenerateReport(7, attributes));
            });
        }
    }
}
