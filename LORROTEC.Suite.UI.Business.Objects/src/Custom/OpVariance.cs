/*
 * Holds twelve nullable variance figures, each left null until set. Flow and sales errors are each
 * split by manual, calculated and mixed source, and by gross and net.
 */
namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    public class OpVariance
    {
        public double? FlowErrorManualGross { get; set; }
        public double? FlowErrorManualNet { get; set; }
        public double? FlowErrorCalculatedGross { get; set; }
        public double? FlowErrorCalculatedNet { get; set; }
        public double? FlowErrorMixedGross { get; set; }
        public double? FlowErrorMixedNet { get; set; }
        public double? SalesErrorManualGross { get; set; }
        public double? SalesErrorManualNet { get; set; }
        public double? SalesErrorCalculatedGross { get; set; }
        public double? SalesErrorCalculatedNet { get; set; }
        public double? SalesErrorMixedGross { get; set; }
        public double? SalesErrorMixedNet { get; set; }
    }
}
