/*
 * Copies compiled-expression state between parameter objects and turns a parameter's settings into
 * the list of expression definitions that are handed on for compilation. CopyFrom takes dependency
 * data, the main assembly slot and each assembly slot that belongs to the settings kind from a
 * source parameter. BuildDescriptors picks a builder by the runtime type of settings. Each builder
 * stamps a key and a postfix on an assembly slot, redoes parameter and class name matching when
 * forced or not yet matched, and wraps the slot and its expression in an ExpressionDefinition. The
 * matches cached on each slot are state that later calls reuse until force is set.
 */
using System.Collections.Generic;
using ZennoDor.Classes;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
  public sealed partial class DeviceParameter : DeviceParametersGroup
  {
    #region Методы класса

    #region Функции прогружающие полную копию объекта
    /// <summary>
    /// Expects source.settings to have the same runtime kind as this.settings. Each branch casts
    /// source.settings without checking it, so a mismatch throws InvalidCastException.
    /// </summary>
    internal void CopyFrom(DeviceParameter source)
    {
      DependencesStr = source.DependencesStr;
      Dependencies = source.Dependencies;
      ClassDependencies = source.ClassDependencies;

      // The direction is from source into this object: CopyTo fills this parameter's existing slot
      // and does not swap in the source's slot.
      source.asm.CopyTo(asm);

      // The four type checks are separate ifs, not else-if. A settings object that matches more
      // than one of these types gets every matching group copied.
      if (settings is AccumulableSettings accumulable)
      {
        ((AccumulableSettings)source.settings).accum1Asm.CopyTo(accumulable.accum1Asm);
        ((AccumulableSettings)source.settings).accum2Asm.CopyTo(accumulable.accum2Asm);
        ((AccumulableSettings)source.settings).reset1Asm.CopyTo(accumulable.reset1Asm);
        ((AccumulableSettings)source.settings).reset2Asm.CopyTo(accumulable.reset2Asm);
      }

      if (settings is SpecificSettings specific)
      {
        ((SpecificSettings)source.settings).divisorAsm.CopyTo(specific.divisorAsm);
        ((SpecificSettings)source.settings).calc1Asm.CopyTo(specific.calc1Asm);
        ((SpecificSettings)source.settings).calc2Asm.CopyTo(specific.calc2Asm);
      }

      if (settings is SwitchSettings switching)
      {
        ((SwitchSettings)source.settings).reset1Asm.CopyTo(switching.reset1Asm);
        ((SwitchSettings)source.settings).reset2Asm.CopyTo(switching.reset2Asm);
      }

      if (settings is ModifiableSettings modifiable)
      {
        // A single cast is reused here for the sixteen slots that follow, which are copied one by
        // one in the same way.
        ModifiableSettings from = (ModifiableSettings)source.settings;

        from.correctAsm.CopyTo(modifiable.correctAsm);
        from.lMinimalValueAsm.CopyTo(modifiable.lMinimalValueAsm);
        from.lMaximalValueAsm.CopyTo(modifiable.lMaximalValueAsm);
        from.zeroizeAsm.CopyTo(modifiable.zeroizeAsm);
        from.detectCondRaisingAsm.CopyTo(modifiable.detectCondRaisingAsm);
        from.criterionRaisingAsm.CopyTo(modifiable.criterionRaisingAsm);
        from.cr1DivisorRaisingAsm.CopyTo(modifiable.cr1DivisorRaisingAsm);
        from.cr1LimitRaisingAsm.CopyTo(modifiable.cr1LimitRaisingAsm);
        from.cr2DivisorRaisingAsm.CopyTo(modifiable.cr2DivisorRaisingAsm);
        from.cr2LimitRaisingAsm.CopyTo(modifiable.cr2LimitRaisingAsm);
        from.detectCondAsm.CopyTo(modifiable.detectCondAsm);
        from.criterionAsm.CopyTo(modifiable.criterionAsm);
        from.cr1DivisorAsm.CopyTo(modifiable.cr1DivisorAsm);
        from.cr1LimitAsm.CopyTo(modifiable.cr1LimitAsm);
        from.cr2DivisorAsm.CopyTo(modifiable.cr2DivisorAsm);
        from.cr2LimitAsm.CopyTo(modifiable.cr2LimitAsm);
      }

      // weightAsm sits on the shared settings base, so it is copied whatever kind of settings this
      // is.
      source.settings.weightAsm.CopyTo(settings.weightAsm);

      // Gives this object a new exceptions instance built from the source's, so it does not hold
      // the source's reference.
      exceptions = new(source.exceptions);
    }
    #endregion

    #region Функции создающие список представлений сборок функциональных частей расчета для построения
    /// <summary>
    /// The first matching type wins, checked in the order accumulable, specific, switch,
    /// modifiable. row supplies the device, parameter and fields. force makes the builders redo
    /// name matching even on slots already marked matched.
    /// </summary>
    internal List<ExpressionDefinition> BuildDescriptors(PrmCompileInfo row, AssemblyCompilerParams compilerParams, Dictionary<string, AssemblyCompilerParams> classParams, bool force)
    {
      AccumulableSettings accumulable = this.settings as AccumulableSettings;

      if (accumulable != null)
      {
        return BuildAccumulableDescriptors(accumulable, row, compilerParams, classParams, force);
      }

      SpecificSettings specific = this.settings as SpecificSettings;

      if (specific != null)
      {
        return BuildSpecificDescriptors(specific, row, compilerParams, classParams, force);
      }

      SwitchSettings switching = this.settings as SwitchSettings;

      if (switching != null)
      {
        return BuildSwitchDescriptors(switching, row, compilerParams, classParams, force);
      }

      ModifiableSettings modifiable = this.settings as ModifiableSettings;

      if (modifiable != null)
      {
        return CollectCheckExpressions(modifiable, row, compilerParams, classParams, force);
      }

      // Settings of any other type, or null settings (every as cast then yields null), produce an
      // empty list.
      return new();
    }

    /// <summary>
    /// Always emits the divisor definition, which returns Double. The two calculation conditions,
    /// which return Bool, are added only when specificValueType is set, so the list holds either
    /// one entry or three.
    /// </summary>
    private static List<ExpressionDefinition> BuildSpecificDescriptors(SpecificSettings specific, PrmCompileInfo row, AssemblyCompilerParams compilerParams, Dictionary<string, AssemblyCompilerParams> classParams, bool force)
    {
      List<ExpressionDefinition> h = new();

      // The compound flag is passed both to BuildParameterReferences and to the definition, so
      // each sees the same judgement about the expression.
      bool compound = IsCompoundExpression(specific.divisorExpression);
      specific.divisorAsm.key = EncodedStrings.Get("", 58242);
      // The postfix is device name, separator, parameter name, separator, key. For device D1,
      // parameter P and key K it reads D1, sep, P, sep, K joined together. It is rebuilt on every
      // call, so renaming a device or parameter takes effect on the next build.
      specific.divisorAsm.postfix = row.Device.name + EncodedStrings.Get("", 58945) + row.Parameter.Name + EncodedStrings.Get("", 58945) + specific.divisorAsm.key;

      // Matching results are cached on the slot through matched. Without force, a second call
      // reuses the earlier matchedPrmNames and matchedClassNames even if the expression text has
      // changed since.
      if (force || !specific.divisorAsm.matched)
      {
        specific.divisorAsm.matched = true;
        specific.divisorAsm.matchedPrmNames = MatchParameterNames(compilerParams, specific.divisorExpression, EncodedStrings.Get("", 57640));
        specific.divisorAsm.matchedClassNames = MatchClassNames(classParams, specific.divisorExpression);
      }

      // BuildParameterReferences and BuildClassReferences also write prmRefs and classRefs into
      // the slot through out. Those are refreshed on every call, even when matching was skipped
      // above.
      h.Add(new(row.Device, specific.divisorAsm, new(specific.divisorAsm.postfix, specific.divisorExpression, row.Fields, GarraTix.DevPrmInfo.returnTypes[(int)ReturnType.Double], row.Parameter, specific.divisorAsm.partialCalc, specific.divisorAsm.FieldsEntriesTypes, specific.divisorAsm.Prepared, BuildParameterReferences(compilerParams, specific.divisorAsm.matchedPrmNames, out specific.divisorAsm.prmRefs, specific.divisorExpression, compound, EncodedStrings.Get("", 57640)), BuildClassReferences(classParams, specific.divisorAsm.matchedClassNames, out specific.divisorAsm.classRefs, specific.divisorExpression), compound)));

      // Without a specific value type only the divisor is needed.
      if (!specific.specificValueType)
      {
        return h;
      }

      // The first calculation condition follows the same key, postfix, match and wrap sequence,
      // but it returns Bool.
      compound = IsCompoundExpression(specific.calculationCondition1);
      specific.calc1Asm.key = EncodedStrings.Get("", 60496);
      specific.calc1Asm.postfix = row.Device.name + EncodedStrings.Get("", 58945) + row.Parameter.Name + EncodedStrings.Get("", 58945) + specific.calc1Asm.key;

      if (force || !specific.calc1Asm.matched)
      {
        specific.calc1Asm.matched = true;
        specific.calc1Asm.matchedPrmNames = MatchParameterNames(compilerParams, specific.calculationCondition1, EncodedStrings.Get("", 57640));
        specific.calc1Asm.matchedClassNames = MatchClassNames(classParams, specific.calculationCondition1);
      }

      h.Add(new(row.Device, specific.calc1Asm, new(specific.calc1Asm.postfix, specific.calculationCondition1, row.Fields, GarraTix.DevPrmInfo.returnTypes[(int)ReturnType.Bool], row.Parameter, specific.calc1Asm.partialCalc, specific.calc1Asm.FieldsEntriesTypes, specific.calc1Asm.Prepared, BuildParameterReferences(compilerParams, specific.calc1Asm.matchedPrmNames, out specific.calc1Asm.prmRefs, specific.calculationCondition1, compound, EncodedStrings.Get("", 57640)), BuildClassReferences(classParams, specific.calc1Asm.matchedClassNames, out specific.calc1Asm.classRefs, specific.calculationCondition1), compound)));

      // The second condition repeats that sequence with its own key, so the three postfixes differ
      // only in their last part.
      compound = IsCompoundExpression(specific.calculationCondition2);
      specific.calc2Asm.key = EncodedStrings.Get("", 59508);
      specific.calc2Asm.postfix = row.Device.name + EncodedStrings.Get("", 58945) + row.Parameter.Name + EncodedStrings.Get("", 58945) + specific.calc2Asm.key;

      if (force || !specific.calc2Asm.matched)
      {
        specific.calc2Asm.matched = true;
        specific.calc2Asm.matchedPrmNames = MatchParameterNames(compilerParams, specific.calculationCondition2, EncodedStrings.Get("", 57640));
        specific.calc2Asm.matchedClassNames = MatchClassNames(classParams, specific.calculationCondition2);
      }

      h.Add(new(row.Device, specific.calc2Asm, new(specific.calc2Asm.postfix, specific.calculationCondition2, row.Fields, GarraTix.DevPrmInfo.returnTypes[(int)ReturnType.Bool], row.Parameter, specific.calc2Asm.partialCalc, specific.calc2Asm.FieldsEntriesTypes, specific.calc2Asm.Prepared, BuildParameterReferences(compilerParams, specific.calc2Asm.matchedPrmNames, out specific.calc2Asm.prmRefs, specific.calculationCondition2, compound, EncodedStrings.Get("", 57640)), BuildClassReferences(classParams, specific.calc2Asm.matchedClassNames, out specific.calc2Asm.classRefs, specific.calculationCondition2), compound)));

      return h;
    }

    /// <summary>
    /// Emits nothing unless stateFixation and reset are both true. Otherwise it emits two Bool
    /// definitions, one for each reset condition. It uses a different separator and name-matching
    /// argument from the specific builder.
    /// </summary>
    private static List<ExpressionDefinition> BuildSwitchDescriptors(SwitchSettings switching, PrmCompileInfo row, AssemblyCompilerParams compilerParams, Dictionary<string, AssemblyCompilerParams> classParams, bool force)
    {
      List<ExpressionDefinition> h = new();

      // Either flag being false means no reset expressions are compiled. The slots keep whatever
      // state they already had.
      if (!switching.stateFixation || !switching.reset)
      {
        return h;
      }

      // The first reset condition gets its key and postfix before matching, so the definition is
      // built with the current postfix.
      bool compound = IsCompoundExpression(switching.resetCondition1);
      switching.reset1Asm.key = EncodedStrings.Get("", 61117);
      switching.reset1Asm.postfix = row.Device.name + EncodedStrings.Get("", 62845) + row.Parameter.Name + EncodedStrings.Get("", 62845) + switching.reset1Asm.key;

      if (force || !switching.reset1Asm.matched)
      {
        switching.reset1Asm.matched = true;
        switching.reset1Asm.matchedPrmNames = MatchParameterNames(compilerParams, switching.resetCondition1, EncodedStrings.Get("", 63383));
        switching.reset1Asm.matchedClassNames = MatchClassNames(classParams, switching.resetCondition1);
      }

      h.Add(new(row.Device, switching.reset1Asm, new(switching.reset1Asm.postfix, switching.resetCondition1, row.Fields, GarraTix.DevPrmInfo.returnTypes[(int)ReturnType.Bool], row.Parameter, switching.reset1Asm.partialCalc, switching.reset1Asm.FieldsEntriesTypes, switching.reset1Asm.Prepared, BuildParameterReferences(compilerParams, switching.reset1Asm.matchedPrmNames, out switching.reset1Asm.prmRefs, switching.resetCondition1, compound, EncodedStrings.Get("", 63383)), BuildClassReferences(classParams, switching.reset1Asm.matchedClassNames, out switching.reset1Asm.classRefs, switching.resetCondition1), compound)));

      // The second reset condition repeats the sequence with its own key. Both entries are always
      // added together.
      compound = IsCompoundExpression(switching.resetCondition2);
      switching.reset2Asm.key = EncodedStrings.Get("", 59156);
      switching.reset2Asm.postfix = row.Device.name + EncodedStrings.Get("", 62845) + row.Parameter.Name + EncodedStrings.Get("", 62845) + switching.reset2Asm.key;

      if (force || !switching.reset2Asm.matched)
      {
        switching.reset2Asm.matched = true;
        switching.reset2Asm.matchedPrmNames = MatchParameterNames(compilerParams, switching.resetCondition2, EncodedStrings.Get("", 63383));
        switching.reset2Asm.matchedClassNames = MatchClassNames(classParams, switching.resetCondition2);
      }

      h.Add(new(row.Device, switching.reset2Asm, new(switching.reset2Asm.postfix, switching.resetCondition2, row.Fields, GarraTix.DevPrmInfo.returnTypes[(int)ReturnType.Bool], row.Parameter, switching.reset2Asm.partialCalc, switching.reset2Asm.FieldsEntriesTypes, switching.reset2Asm.Prepared, BuildParameterReferences(compilerParams, switching.reset2Asm.matchedPrmNames, out switching.reset2Asm.prmRefs, switching.resetCondition2, compound, EncodedStrings.Get("", 63383)), BuildClassReferences(classParams, switching.reset2Asm.matchedClassNames, out switching.reset2Asm.classRefs, switching.resetCondition2), compound)));

      return h;
    }
    #endregion

    #endregion
  }
}
