/*
 * Describes one dry product profile: its name, application rate, swath width, gate level,
 * estimated flow rate, gate lead times, spreader, gate type, base speed and every-speed values.
 * Each measured value is an SLDouble with its own label, unit and bounds. A profile is made by the
 * five-argument constructor, by the copy-with-new-name constructor, or by Copy. The constructors
 * write values into the new SLDoubles that the field initializers create. TrimmedRatio is a
 * separate static helper that turns a gate level and a cumulative trim into a ratio.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace Fentenor.Model
{
    /* Used in Dry products (bulk fertilizers, granulars, or seeds...) Different than Liquid Products (fluids)
     * <DryProduct>
            <Product>Sample Product (Edit this one and add others)</Product>
            <ApplicationRate unit="lbsac">32</ApplicationRate>
            <SwathWidth displayUnit="feet" unit="meters">24</SwathWidth>
            <GateLevel>24</GateLevel>
            <NoControlFlowRate displayUnit="lbsac" unit="kgshectare">32</NoControlFlowRate>
            <GateEdgeOnLeadTime unit="milliseconds">600</GateEdgeOnLeadTime>
            <GateEdgeOffLeadTime unit="milliseconds">300</GateEdgeOffLeadTime>
            <Source>Temporary</Source>
            <Spreader>SpinnerDisc</Spreader>
            <GateType>ServoMotor1</GateType>
            <BaseSpeed unit="kilometersperh">10</BaseSpeed>
            <EverySpeed unit="kilometersperh">10</EverySpeed>
        </DryProduct>
     */
    [Serializable]
    public class DryProduct : BaseSetupObject
    {
        /// <summary>
        /// Passes its arguments in the constructor's order: swath 30.48 m (100 ft), application
        /// rate 72.855, base speed about 225.3 km/h (140 mph), and gate level 32. The lead times,
        /// spreader and gate type stay at their field defaults.
        /// </summary>
        static public DryProduct DefaultDryProduct() { return new DryProduct("Sample Product (Edit this one and add others)", 30.48000000012192, 72.85532515420276, 225.30815999903328, 32); }

        // <Product>Sample Product (Edit this one and add others)</Product>
        public string Product { get; set; } = "";

        // <ApplicationRate unit="lbsac">32</ApplicationRate>
        public SLDouble ApplicationRate = new SLDouble(TranslationSource.Instance["Application_Name_ApplicationRate"], 10d, E_ValueUnitTypes.DryApplicationRate, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F, 0.5F, E_FormatSpecifiers.Decimal_2, 0F, 1000F, 0.5F, E_FormatSpecifiers.Decimal_2); // lbsac or kgshectare

        // <SwathWidth displayUnit="feet" unit="meters">24</SwathWidth>
        public SLDouble SwathWidth { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_SwathWidth"], 22.86000000009144, E_ValueUnitTypes.SwathWidthAerial, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 10000F, 10F, E_FormatSpecifiers.StandardMetricDecimal, 0F, 100 * 3300F, 10F, E_FormatSpecifiers.StandardEnglishDigits);

        // <GateLevel>24</GateLevel>
        public int GateLevel = 24;

        // <NoControlFlowRate displayUnit="lbsac" unit="kgshectare">32</NoControlFlowRate>
        public SLDouble NoControlFlowRate = new SLDouble(TranslationSource.Instance["Application_Name_EstDryFlowRate"], 10d, E_ValueUnitTypes.DryFlowRate, E_ValueLimitType.MaxClamps, E_ValueLimitType.MinClamps, 0F, 1000F, 0.5F, E_FormatSpecifiers.StandardEnglishDigits, 0F, 1000F, 0.5F, E_FormatSpecifiers.StandardEnglishDigits); // lbsac or kgshectare

        // <GateEdgeOnLeadTime unit="milliseconds">600</GateEdgeOnLeadTime>
        public SLDouble GateEdgeOnLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOnLeadTime"], 850d, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 0F, 100 * 1000F, 1F, E_FormatSpecifiers.StandardZeroDigits);

        // <GateEdgeOffLeadTime unit="milliseconds">300</GateEdgeOffLeadTime>
        public SLDouble GateEdgeOffLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOffLeadTime"], 350d, E_ValueUnitTypes.Milliseconds, E_ValueLimitType.MinClamps, E_ValueLimitType.MaxClamps, 0F, 100 * 1000F, 1F, E_FormatSpecifiers.StandardZeroDigits);

        // <Source>Temporary</Source>
        public E_ProfileSource Source = E_ProfileSource.LocalDatabase;

        // <Spreader>SpinnerDisc</Spreader>
        public E_SpreaderType Spreader { get; set; } = E_SpreaderType.SpinnerDisc;

        // <GateType>ServoMotor1</GateType>
        public E_GateType GateType { get; set; } = E_GateType.ServoMotor1;

        // <BaseSpeed unit="kilometersperh">10</BaseSpeed>
        public SLDouble BaseSpeed { get; set; } = new SLDouble(
            TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"],
            225.30815999903328,
            E_ValueUnitTypes.KilometersPerHour,
            E_ValueLimitType.MinClamps, E_ValueLimitType.MinClamps,
            32.1868799998619,
            321.868799998619,
            5F,
            E_FormatSpecifiers.StandardEnglishDigits,
            20, 200, 5, E_FormatSpecifiers.StandardEnglishDigits);

        // <EverySpeed unit="kilometersperh">10</EverySpeed>
        public SLDouble EverySpeed { get; set; } = new SLDouble("1/16\" " + TranslationSource.Instance["FlightDisplay_Text_EverySpeed"],
            14.08175999993958,
            E_ValueUnitTypes.KilometersPerHour,
            E_ValueLimitType.MinClamps, E_ValueLimitType.MinClamps,
            3.21868799998619,
            112.65407999951664,
            0.1F,
            E_FormatSpecifiers.StandardEnglishDigits,
            2, 70, 0.1, E_FormatSpecifiers.StandardEnglishDigits);



        /// <summary>
        /// Sets only the name, rate, swath, base speed and gate level. Each SLDouble keeps its own
        /// label, unit and bounds. Every other member stays at its initializer, including the 850
        /// and 350 ms lead times and the EverySpeed default.
        /// </summary>
        public DryProduct(string pProduct, double pSwath, double pDryApplicationRate, double pBaseSpeed, int pGateLevel)
        {
            this.Product = pProduct;
            this.ApplicationRate.Value = pDryApplicationRate;
            this.SwathWidth.Value = pSwath;

            this.BaseSpeed.Value = pBaseSpeed;

            this.GateLevel = pGateLevel;
        }

        /// <summary>
        /// Copies most settings from pProduct under a new name. NoControlFlowRate, EverySpeed and
        /// Source are not copied and keep their defaults. A null pProduct throws
        /// NullReferenceException at the first value read.
        /// </summary>
        public DryProduct(string pProductName, DryProduct pProduct)
        {
            this.Product = pProductName;

            this.ApplicationRate.Value = pProduct.ApplicationRate.Value;

            this.SwathWidth.Value = pProduct.SwathWidth.Value;

            this.GateLevel = pProduct.GateLevel;

            this.GateEdgeOnLeadTime.Value = pProduct.GateEdgeOnLeadTime.Value;

            this.GateEdgeOffLeadTime.Value = pProduct.GateEdgeOffLeadTime.Value;

            this.Spreader = pProduct.Spreader;

            this.GateType = pProduct.GateType;

            this.BaseSpeed.Value = pProduct.BaseSpeed.Value;
        }

        /// <summary>
        /// Leaves every member at its initializer, so Product is empty and SwathWidth is 22.86 m
        /// (75 ft).
        /// </summary>
        public DryProduct()
        {
        }

        public static DryProduct Copy(DryProduct dp)
        {
            // The constructor takes swath before rate, so the arguments here follow its order
            // rather than the order of the fields.
            DryProduct newprod = new DryProduct(dp.Product,
                dp.SwathWidth.Value, dp.ApplicationRate.Value,
                dp.BaseSpeed.Value, dp.GateLevel);
            // The two lead times are replaced with SLDouble.Copy results instead of having Value
            // set, so they take whatever that method carries over. NoControlFlowRate, EverySpeed
            // and Source are not carried and stay at their defaults. The name is kept unchanged.
            newprod.GateEdgeOnLeadTime = dp.GateEdgeOnLeadTime.Copy();
            newprod.GateEdgeOffLeadTime = dp.GateEdgeOffLeadTime.Copy();
            newprod.Spreader = dp.Spreader;
            newprod.GateType = dp.GateType;
            return newprod;
        }
        /// <summary>
        /// Takes Raw Gate Level and Cumulative Trim
        /// Returns a ratio.
        /// </summary>
        /// <param name="GateLevel"></param>
        /// <param name="CumulativeTrim"></param>
        /// <param name="ZeroFlowOpening"></param>
        /// <returns></returns>
        public static double TrimmedRatio(int GateLevel, int CumulativeTrim, int ZeroFlowOpening = 0)
        {
            // Requiring GateLevel to be above ZeroFlowOpening keeps the divisor positive, so the
            // division below is never by zero and never flips sign.
            if (GateLevel > ZeroFlowOpening)
            {
                // Converting to double first keeps the division fractional. For example, trim 6 at
                // gate 24 gives 6/24 = 0.25, where integer division would give 0.
                double Value_Base = CumulativeTrim;
                double Value_Div = (GateLevel - ZeroFlowOpening);
                // The trim is scaled by the gate opening above zero flow and added to 1. For
                // example, gate 24, zero 4 and trim 5 give 1 + 5/20 = 1.25, and trim -10 gives
                // 0.5.
                double nopercent = 1.0 + Value_Base / Value_Div;
                // Negative results are floored to 0. For example, gate 24, zero 0 and trim -30
                // give 1 - 1.25 = -0.25, which is returned as 0.
                return (nopercent > 0) ? nopercent : 0;
            }
            // At or below zero-flow no product flows, so the ratio is 0 whatever the trim.
            return 0;
        }

    }

}
