// Stand-in for the string readers whose tables are not in the code: each returns a
// placeholder made from the string's number, never the text itself.
internal static class wb
{
    public static string hab(string encoded, int id)
    {
        return "s" + id;
    }
}

internal static class ac
{
    public static string ulg(int id)
    {
        return "s" + id;
    }
}

namespace A
{
    internal static class ac
    {
        public static string ulg(int id)
        {
            return "s" + id;
        }
    }

    internal static class aa
    {
        public static string tl(int id)
        {
            return "s" + id;
        }
    }
}

internal static class yg
{
    public static string hwh(string encoded, int id)
    {
        return "s" + id;
    }
}

// The localized texts the code reads by name: each returns the placeholder made from its name.
internal static class Strings
{
    public static string Get(string id)
    {
        return "s" + id.TrimStart('#');
    }

    public static string Addition => Get(nameof(Addition));
    public static string AdditiveOperations => Get(nameof(AdditiveOperations));
    public static string AliasASCIISymbolsWarning => Get(nameof(AliasASCIISymbolsWarning));
    public static string AreaPrefix => Get(nameof(AreaPrefix));
    public static string AreaReservedNamesWarning => Get(nameof(AreaReservedNamesWarning));
    public static string BasicOperations => Get(nameof(BasicOperations));
    public static string BeginAllClassesTripsNames => Get(nameof(BeginAllClassesTripsNames));
    public static string BeginCorrectClassesTripsNames => Get(nameof(BeginCorrectClassesTripsNames));
    public static string BeginCounterClassesTripsNames => Get(nameof(BeginCounterClassesTripsNames));
    public static string BeginCriticalClassesTripsNames => Get(nameof(BeginCriticalClassesTripsNames));
    public static string BeginDistanceGroup => Get(nameof(BeginDistanceGroup));
    public static string BeginIncorrectClassesTripsNames => Get(nameof(BeginIncorrectClassesTripsNames));
    public static string BeginIntervalGroup => Get(nameof(BeginIntervalGroup));
    public static string BeginInvalidClassesTripsNames => Get(nameof(BeginInvalidClassesTripsNames));
    public static string BeginModerateClassesTripsNames => Get(nameof(BeginModerateClassesTripsNames));
    public static string BeginNoDataClassesTripsNames => Get(nameof(BeginNoDataClassesTripsNames));
    public static string BeginNotCorrectClassesTripsNames => Get(nameof(BeginNotCorrectClassesTripsNames));
    public static string BeginOffscaleClassesTripsNames => Get(nameof(BeginOffscaleClassesTripsNames));
    public static string BeginOutburstClassesTripsNames => Get(nameof(BeginOutburstClassesTripsNames));
    public static string BeginStartsClassesTripsNames => Get(nameof(BeginStartsClassesTripsNames));
    public static string BeginStops1ClassesTripsNames => Get(nameof(BeginStops1ClassesTripsNames));
    public static string BeginStops2ClassesTripsNames => Get(nameof(BeginStops2ClassesTripsNames));
    public static string BeginTimeGroup => Get(nameof(BeginTimeGroup));
    public static string BitByBitDenial => Get(nameof(BitByBitDenial));
    public static string BitwiseAND => Get(nameof(BitwiseAND));
    public static string BitwiseExclusiveOR => Get(nameof(BitwiseExclusiveOR));
    public static string BitwiseOR => Get(nameof(BitwiseOR));
    public static string ColumnNameSeparatorHint => Get(nameof(ColumnNameSeparatorHint));
    public static string ComparisonOperations => Get(nameof(ComparisonOperations));
    public static string Conditional => Get(nameof(Conditional));
    public static string ConditionalAND => Get(nameof(ConditionalAND));
    public static string ConditionalOR => Get(nameof(ConditionalOR));
    public static string CorrectValue => Get(nameof(CorrectValue));
    public static string Cr1DivisorExpressionLowering => Get(nameof(Cr1DivisorExpressionLowering));
    public static string Cr1DivisorExpressionRaising => Get(nameof(Cr1DivisorExpressionRaising));
    public static string Cr1LimitExpressionLowering => Get(nameof(Cr1LimitExpressionLowering));
    public static string Cr1LimitExpressionRaising => Get(nameof(Cr1LimitExpressionRaising));
    public static string Cr2DivisorExpressionLowering => Get(nameof(Cr2DivisorExpressionLowering));
    public static string Cr2DivisorExpressionRaising => Get(nameof(Cr2DivisorExpressionRaising));
    public static string Cr2LimitExpressionLowering => Get(nameof(Cr2LimitExpressionLowering));
    public static string Cr2LimitExpressionRaising => Get(nameof(Cr2LimitExpressionRaising));
    public static string Criterion1ConditionRaising => Get(nameof(Criterion1ConditionRaising));
    public static string Criterion2ConditionLowering => Get(nameof(Criterion2ConditionLowering));
    public static string DetectConditionLowering => Get(nameof(DetectConditionLowering));
    public static string DetectConditionRaising => Get(nameof(DetectConditionRaising));
    public static string Division => Get(nameof(Division));
    public static string DivisorExpressionColon => Get(nameof(DivisorExpressionColon));
    public static string EndAllClassesTripsNames => Get(nameof(EndAllClassesTripsNames));
    public static string EndCorrectClassesTripsNames => Get(nameof(EndCorrectClassesTripsNames));
    public static string EndCounterClassesTripsNames => Get(nameof(EndCounterClassesTripsNames));
    public static string EndCriticalClassesTripsNames => Get(nameof(EndCriticalClassesTripsNames));
    public static string EndIncorrectClassesTripsNames => Get(nameof(EndIncorrectClassesTripsNames));
    public static string EndIntervalGroup => Get(nameof(EndIntervalGroup));
    public static string EndInvalidClassesTripsNames => Get(nameof(EndInvalidClassesTripsNames));
    public static string EndModerateClassesTripsNames => Get(nameof(EndModerateClassesTripsNames));
    public static string EndNoDataClassesTripsNames => Get(nameof(EndNoDataClassesTripsNames));
    public static string EndNotCorrectClassesTripsNames => Get(nameof(EndNotCorrectClassesTripsNames));
    public static string EndOffscaleClassesTripsNames => Get(nameof(EndOffscaleClassesTripsNames));
    public static string EndOutburstClassesTripsNames => Get(nameof(EndOutburstClassesTripsNames));
    public static string EndStartsClassesTripsNames => Get(nameof(EndStartsClassesTripsNames));
    public static string EndStops1ClassesTripsNames => Get(nameof(EndStops1ClassesTripsNames));
    public static string EndStops2ClassesTripsNames => Get(nameof(EndStops2ClassesTripsNames));
    public static string Equal => Get(nameof(Equal));
    public static string Error => Get(nameof(Error));
    public static string ExpConvert => Get(nameof(ExpConvert));
    public static string ExplicitConversionN => Get(nameof(ExplicitConversionN));
    public static string Final => Get(nameof(Final));
    public static string FinalGroup => Get(nameof(FinalGroup));
    public static string GeoFences_cacheRebuilt => Get(nameof(GeoFences_cacheRebuilt));
    public static string Greater => Get(nameof(Greater));
    public static string GreaterOrEqual => Get(nameof(GreaterOrEqual));
    public static string Interval => Get(nameof(Interval));
    public static string InvalidParameterAlias => Get(nameof(InvalidParameterAlias));
    public static string InvalidParameterName => Get(nameof(InvalidParameterName));
    public static string LMaximalValueExpression => Get(nameof(LMaximalValueExpression));
    public static string LMinimalValueExpression => Get(nameof(LMinimalValueExpression));
    public static string LeftShift => Get(nameof(LeftShift));
    public static string Less => Get(nameof(Less));
    public static string LessOrEqual => Get(nameof(LessOrEqual));
    public static string LogicalAND => Get(nameof(LogicalAND));
    public static string LogicalConditionalOperations => Get(nameof(LogicalConditionalOperations));
    public static string LogicalNEGATION => Get(nameof(LogicalNEGATION));
    public static string LogicalNegation => Get(nameof(LogicalNegation));
    public static string LogicalOR => Get(nameof(LogicalOR));
    public static string LogicalXOR => Get(nameof(LogicalXOR));
    public static string ModificatorsGroup => Get(nameof(ModificatorsGroup));
    public static string Modulo => Get(nameof(Modulo));
    public static string More => Get(nameof(More));
    public static string Multiplication => Get(nameof(Multiplication));
    public static string MultiplicativeOperations => Get(nameof(MultiplicativeOperations));
    public static string NOT => Get(nameof(NOT));
    public static string NameASCIISymbolsWarning => Get(nameof(NameASCIISymbolsWarning));
    public static string NameContainsNIS => Get(nameof(NameContainsNIS));
    public static string NoData => Get(nameof(NoData));
    public static string NoDataShort => Get(nameof(NoDataShort));
    public static string NotEqual => Get(nameof(NotEqual));
    public static string OffDistanceGroup => Get(nameof(OffDistanceGroup));
    public static string OffDurationGroup => Get(nameof(OffDurationGroup));
    public static string OnDistanceGroup => Get(nameof(OnDistanceGroup));
    public static string OnDurationGroup => Get(nameof(OnDurationGroup));
    public static string OriginalexpressionColon => Get(nameof(OriginalexpressionColon));
    public static string RegistryNumber => Get(nameof(RegistryNumber));
    public static string RemainderOfTheDivision => Get(nameof(RemainderOfTheDivision));
    public static string RepeatingParameterName => Get(nameof(RepeatingParameterName));
    public static string RightShift => Get(nameof(RightShift));
    public static string SameParameterAlias => Get(nameof(SameParameterAlias));
    public static string SameParameterName => Get(nameof(SameParameterName));
    public static string ShiftLeft => Get(nameof(ShiftLeft));
    public static string ShiftOperations => Get(nameof(ShiftOperations));
    public static string ShiftRight => Get(nameof(ShiftRight));
    public static string Subtraction => Get(nameof(Subtraction));
    public static string TableParameterForIntervalGroup => Get(nameof(TableParameterForIntervalGroup));
    public static string Tabular => Get(nameof(Tabular));
    public static string TabularClassCorrect => Get(nameof(TabularClassCorrect));
    public static string TabularClassCounterIncrement => Get(nameof(TabularClassCounterIncrement));
    public static string TabularClassCritical => Get(nameof(TabularClassCritical));
    public static string TabularClassInvalid => Get(nameof(TabularClassInvalid));
    public static string TabularClassModerate => Get(nameof(TabularClassModerate));
    public static string TabularClassNoData => Get(nameof(TabularClassNoData));
    public static string TabularClassNotCorrect => Get(nameof(TabularClassNotCorrect));
    public static string TabularClassOffscale => Get(nameof(TabularClassOffscale));
    public static string TabularClassOutburst => Get(nameof(TabularClassOutburst));
    public static string Tasks_groupCreated => Get(nameof(Tasks_groupCreated));
    public static string Tasks_loaded => Get(nameof(Tasks_loaded));
    public static string Tasks_removed => Get(nameof(Tasks_removed));
    public static string TernaryOperator => Get(nameof(TernaryOperator));
    public static string TheConditionIsFalse_OnTimeIsNot => Get(nameof(TheConditionIsFalse_OnTimeIsNot));
    public static string TheConditionIsTrue => Get(nameof(TheConditionIsTrue));
    public static string TheConditionIsValid => Get(nameof(TheConditionIsValid));
    public static string Trips => Get(nameof(Trips));
    public static string UnaryMinus => Get(nameof(UnaryMinus));
    public static string UnaryOperations => Get(nameof(UnaryOperations));
    public static string UnaryPlus => Get(nameof(UnaryPlus));
    public static string WarningColumnParameter => Get(nameof(WarningColumnParameter));
    public static string WeightedExpressionColon => Get(nameof(WeightedExpressionColon));
    public static string YFromX => Get(nameof(YFromX));
    public static string ZeroizationCondition => Get(nameof(ZeroizationCondition));
    public static string __countParameter => Get(nameof(__countParameter));
    public static string __distanceParameter => Get(nameof(__distanceParameter));
    public static string __durationParameter => Get(nameof(__durationParameter));
    public static string __tcountParameter => Get(nameof(__tcountParameter));
    public static string average_dist_parameter => Get(nameof(average_dist_parameter));
    public static string average_dur_parameter => Get(nameof(average_dur_parameter));
    public static string average_parameter => Get(nameof(average_parameter));
    public static string f_Parameter => Get(nameof(f_Parameter));
    public static string f_off_dist_parameter => Get(nameof(f_off_dist_parameter));
    public static string f_off_time_parameter => Get(nameof(f_off_time_parameter));
    public static string f_on_dist_parameter => Get(nameof(f_on_dist_parameter));
    public static string f_on_time_parameter => Get(nameof(f_on_time_parameter));
    public static string l_off_dist_parameter => Get(nameof(l_off_dist_parameter));
    public static string l_off_time_parameter => Get(nameof(l_off_time_parameter));
    public static string l_on_dist_parameter => Get(nameof(l_on_dist_parameter));
    public static string l_on_time_parameter => Get(nameof(l_on_time_parameter));
    public static string levelParameter => Get(nameof(levelParameter));
    public static string limitParameter => Get(nameof(limitParameter));
    public static string max_dist_parameter => Get(nameof(max_dist_parameter));
    public static string max_dur_parameter => Get(nameof(max_dur_parameter));
    public static string max_parameter => Get(nameof(max_parameter));
    public static string min_dist_parameter => Get(nameof(min_dist_parameter));
    public static string min_dur_parameter => Get(nameof(min_dur_parameter));
    public static string min_parameter => Get(nameof(min_parameter));
    public static string specParameter => Get(nameof(specParameter));
    public static string validDurationParameter => Get(nameof(validDurationParameter));
}

// The texts of the map drawing (Maler) the code reads by name through MalerStrings.Default: each
// returns the placeholder made from its name.
internal sealed class MalerStrings
{
    public static MalerStrings Default { get; } = new MalerStrings();

    public string Celsius => Strings.Get(nameof(Celsius));
    public string Degrees => Strings.Get(nameof(Degrees));
    public string Done => Strings.Get(nameof(Done));
    public string Hours => Strings.Get(nameof(Hours));
    public string Kilometers => Strings.Get(nameof(Kilometers));
    public string Liters => Strings.Get(nameof(Liters));
    public string LongMillilitersPerHour => Strings.Get(nameof(LongMillilitersPerHour));
    public string MeanCrdTrackingTime => Strings.Get(nameof(MeanCrdTrackingTime));
    public string MeanTrackingTime => Strings.Get(nameof(MeanTrackingTime));
    public string MetersPerSecond => Strings.Get(nameof(MetersPerSecond));
    public string NoDevices => Strings.Get(nameof(NoDevices));
    public string Processing => Strings.Get(nameof(Processing));
    public string RPM => Strings.Get(nameof(RPM));
    public string SingularDays => Strings.Get(nameof(SingularDays));
    public string TotalSourcesNumber => Strings.Get(nameof(TotalSourcesNumber));
    public string Trails => Strings.Get(nameof(Trails));
    public string mBar => Strings.Get(nameof(mBar));
}

namespace ZennoDor
{
    // The user-facing property names 0Extenders compares with: read as its twin (PropertiesRegistry/Extenders) reads them.
    internal static class Variables
    {
        internal static readonly string deviceNumberString = A.aa.tl(55308), worknumberString = A.aa.tl(65603), aliasString = A.aa.tl(65624), workzoneString = A.aa.tl(65637);
    }

    // The localized texts 0Extenders reads by name: the placeholder made from its name, as Strings.Get.
    internal static class Localizer
    {
        internal static string GetString(string id) => Strings.Get(id);
    }
}
