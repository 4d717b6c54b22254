/*
 * Twelve double totals: flow and sales, each in manual, calculated and mixed variants, gross and
 * net. It has no logic, and every value starts at 0 until set.
 */
using System;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    public class OpCumulativeVariance
    {
        public Double FlowManualGross { get; set; }
        public Double FlowManualNet { get; set; }
        public Double FlowCalculatedGross { get; set; }
        public Double FlowCalculatedNet { get; set; }
        public Double FlowMixedGross { get; set; }
        public Double FlowMixedNet { get; set; }
        public Double SalesManualGross { get; set; }
        public Double SalesManualNet { get; set; }
        public Double SalesCalculatedGross { get; set; }
        public Double SalesCalcuatedNet { get; set; }
        public Double SalesMixedGross { get; set; }
        public Double SalesMixedNet { get; set; }
    }
}
