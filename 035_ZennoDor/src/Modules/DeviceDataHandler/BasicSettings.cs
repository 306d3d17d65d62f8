/*
 * Models one node in a tree of expression settings, where each node keeps child nodes that are
 * joined by the operator stored on each child. The virtual methods walk that tree recursively.
 * They build the bracketed expression text, collect the result kinds with a visited list that
 * stops endless loops, check whether an expression GUID is used anywhere below a node, and remap
 * GUIDs after a paste by matching on ParamField. Operands live in ValueOrReestrParam objects that
 * are created on first read. The obsolete string setters parse old string values into these
 * objects.
 */
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /* Класс описывающий базовый параметр */
    public class BasicSettings
    {
        public BasicSettings()
        {
            // Created here so the recursive loops below can read Count on a new node; the setter
            // still accepts any list, null included.
            childList = new List<BasicSettings>();
        }

        /* Тип параметра */
        private ParamType paramType;
        /* последовательность действий - операций */
        private Operators operatorValue;
        /* Дочерние параметры - используется для рекурсивного вызова */
        private List<BasicSettings> childs;
        /* GUID описывающий выражение из списка выражений */
        private Guid expressionGuid;
        /* Описывает, в каком базовом параметре находится инфо (в каком подсписке к примеру)*/
        private string baseParamField;
        /* Устаревшее строковое значение параметра 1 */
        private string param1Value;
        /* Устаревшее строковое значение параметра 2 */
        private string param2Value;
        /*Параметр 1 и 2 в выражении Expression*/
        private ValueOrReestrParam valueOrReestrParam1;
        /*Параметр 1 и 2 в выражении Expression*/
        private ValueOrReestrParam valueOrReestrParam2;


        /* Флаг битности результата */
        private bool isCompared;
        /* Оператор сравнения */
        private GarraTix.Operator compareOperator;
        /* Параметр для сравнения со значением основного параметра */
        private ValueOrReestrParam valueOrReestrParamCompared;

        /// <summary>
        /// Read by the parent's GetExpression, which writes this sign after this child's text; in
        /// the shown GetExpression a node never reads its own Operator, only its children's.
        /// </summary>
        public Operators Operator
        {
            get
            {
                return operatorValue;
            }
            set
            {
                operatorValue = value;
            }
        }

        /* Дочерние параметры - используется для рекурсивного вызова. */
        [MessagePackRuntimeCollectionItemType]
        public List<BasicSettings> childList
        {
            get
            {
                return childs;
            }
            set
            {
                childs = value;
            }
        }

        /* Подсостоит ли конечный параметр из подпараметров. */
        public ParamType IsBaseParam
        {
            get
            {
                return paramType;
            }
            set
            {
                paramType = value;
            }
        }

        /// <summary>
        /// For nodes that are not BaseParam, IsUsedParam compares against this GUID;
        /// UpdateGuidsAfterPaste replaces it when the pasted parameter matches one in the current
        /// list.
        /// </summary>
        public Guid ExpressionGuid
        {
            get
            {
                return expressionGuid;
            }
            set
            {
                expressionGuid = value;
            }
        }

        /* В случае если параметр - это поле в базовом параметре, то указываем, в каком именно базовом */
        public string BaseParamField
        {
            get
            {
                return baseParamField;
            }
            set
            {
                baseParamField = value;
            }
        }


        /* Значение параметра выражения или поле из базового параметра */
        [JsonIgnore]
        [Obsolete]
        public string Param1Value
        {
            get
            {
                // Never returns the value last assigned: it is null until a non-empty value is
                // set, and string.Empty afterwards.
                return param1Value;
            }
            set
            {
                // Null or empty input is ignored, so clearing this old property cannot wipe an
                // operand that was already parsed; the getter creates ValueOrReestrParam1 if it is
                // missing.
                if (!string.IsNullOrEmpty(value))
                {
                    ValueOrReestrParam1.ParseStringValue(value);
                    param1Value = string.Empty;
                }
            }
        }

        /* Значение параметра выражения или поле из базового параметра */
        [JsonIgnore]
        [Obsolete]
        public string Param2Value
        {
            get
            {
                return param2Value;
            }
            set
            {
                // Same migration as Param1Value, into ValueOrReestrParam2.
                if (!string.IsNullOrEmpty(value))
                {
                    ValueOrReestrParam2.ParseStringValue(value);
                    param2Value = string.Empty;
                }
            }
        }

        /* Параметры / Значения параметров для выражения Expression + Сравнения */
        public ValueOrReestrParam ValueOrReestrParam1 { get { return valueOrReestrParam1 ?? (valueOrReestrParam1 = new ValueOrReestrParam()); } set { if (value != null) valueOrReestrParam1 = value; } }

        /* Параметры / Значения параметров для выражения Expression+ Сравнения */
        public ValueOrReestrParam ValueOrReestrParam2 { get { return valueOrReestrParam2 ?? (valueOrReestrParam2 = new ValueOrReestrParam()); } set { if (value != null) valueOrReestrParam2 = value; } }

        /* Битность результата */
        public bool IsCompared
        {
            get
            {
                return isCompared;
            }
            set
            {
                isCompared = value;
            }
        }


        /* Оператор сравнения */
        public GarraTix.Operator CompareOperator
        {
            get
            {
                return compareOperator;
            }
            set
            {
                compareOperator = value;
            }
        }

        /* Параметр для сравнения с результатом по примененному оператору */
        public ValueOrReestrParam ValueOrReestrParamCompared { get { return valueOrReestrParamCompared ?? (valueOrReestrParamCompared = new ValueOrReestrParam()); } set { if (value != null) valueOrReestrParamCompared = value; } }
        /// <summary>
        /// Six pairs linking each GarraTix.Operator to its lookup item, for editors that offer a
        /// choice of arithmetic operator.
        /// </summary>
        public static LookUpEditItem[] OperatorLookUpEditItems = { new LookUpEditItem(GarraTix.Operator.Addition, LookUpEditItems.LookUpEditItems.Addition), new LookUpEditItem(GarraTix.Operator.Division, LookUpEditItems.LookUpEditItems.Division), new LookUpEditItem(GarraTix.Operator.Multiplication, LookUpEditItems.LookUpEditItems.Multiplication), new LookUpEditItem(GarraTix.Operator.PlusMinus, LookUpEditItems.LookUpEditItems.PlusMinus), new LookUpEditItem(GarraTix.Operator.Power, LookUpEditItems.LookUpEditItems.Power), new LookUpEditItem(GarraTix.Operator.Subtraction, LookUpEditItems.LookUpEditItems.Subtraction) };
        /* Основная функция вызывающая рекурсивно выражение и все выражения внутри */
        public virtual string GetExpression(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider)
        {
            // Children are walked from the last to the first, and each non-blank child adds its
            // own text followed by the sign of its own Operator.
            string result = string.Empty;
            string sign = string.Empty;
            int i = childList.Count - 1;
            for (; i > -1; i--)
            {
                string tempString1 = childList[i].GetExpression(paramsList, mainSettings, param, baseShellProvider);
                if (!string.IsNullOrWhiteSpace(tempString1))
                {
                    if (tempString1 != "")
                    {
                        // sign keeps the sign of the child appended most recently, which is the
                        // one now at the end of result.
                        result += tempString1 + (sign = GetOperatorSign(childList[i].Operator));
                    }
                }
            }

            // Removes that trailing sign. For children [A with AND, B with OR] the result is "b" +
            // "Or" + "a" + "And", which becomes "(bOra)"; with no non-blank children it stays
            // empty and "()" is returned.
            if (sign.Length > 0)
                result = result.Remove(result.Length - sign.Length);
            return "(" + result + ")";
        }

        /*
         * Определяет по списку выражений рекурсивно внутри все типы результата выражения. Например в одном параметре может быть результат fload, 
         * а в другом - dateTime
         * Процесс может перерасти в бесконечный цикл. Внимательно обойти ссылки.
         */
        public virtual SortedSet<DeviceParameterKind> GetParameterKind(List<DesignerParam> paramsList, BasicMainSettings mainSettings, DesignerParamExpression param, IZennoDor baseShellProvider, List<BasicSettings> checkList)
        {
            // checkList is shared by the whole walk, so a node reached a second time, through a
            // cycle or a shared branch, adds no kinds.
            if (checkList.Contains(this))
                return new SortedSet<DeviceParameterKind>();

            // The node is marked before its children are visited, so a child that points back to
            // it ends the recursion at once.
            checkList.Add(this);
            SortedSet<DeviceParameterKind> result = new SortedSet<DeviceParameterKind>();
            int index = childList.Count - 1;
            for (; index > -1; index--)
            {
                // The SortedSet drops duplicates, so a kind reported by several children appears
                // once.
                foreach (DeviceParameterKind item in childList[index].GetParameterKind(paramsList, mainSettings, param, baseShellProvider, checkList))
                {
                    result.Add(item);
                }
            }
            return result;

        }

        /* Функция вывода знака оператора */
        public static string GetOperatorSign(Operators item)
        {
            // Every Operators value not listed here gives "unknown", and GetExpression then writes
            // that word between operands.
            switch (item)
            {
                case Operators.AND:
                    return "And";
                case Operators.OR:
                    return "Or";
                case Operators.XOR:
                    return "Xor";
                case Operators.SUM:
                    return "Sum";
                case Operators.DIFF:
                    return "-";
                default:
                    return "unknown";
            }
        }

        public string GetParamExpr(GarraTix.AGBaseMemberPrm agBaseMemberPrm, string paramValue)
        {
            // Null or empty becomes an empty quoted literal, two quote characters.
            if (string.IsNullOrEmpty(paramValue))
                return "\"\"";

            // A value that parses as the member's return type is returned raw, one that does not
            // parse is returned in quotes. double and DateTime parsing use the current culture.
            switch (agBaseMemberPrm.returnType)
            {
                case ReturnType.Bool:
                    if (!bool.TryParse(paramValue, out bool baseBool))
                        return "\"" + paramValue + "\"";
                    break;
                case ReturnType.Int16:
                case ReturnType.Int32:
                case ReturnType.Int64:
                    if (!int.TryParse(paramValue, out int baseInt))
                        return "\"" + paramValue + "\"";
                    break;
                case ReturnType.Float:
                    if (!double.TryParse(paramValue, out double baseDouble))
                        return "\"" + paramValue + "\"";
                    break;
                case ReturnType.DateTime:
                    if (!DateTime.TryParse(paramValue, out DateTime chkDT))
                        return "\"" + paramValue + "\"";
                    break;
                // String members are always quoted, even when the text looks like a number.
                case ReturnType.String:
                    return "\"" + paramValue + "\"";
            }

            // Reached by values that parsed, and by return types without a case, which are never
            // quoted.
            return paramValue;
        }

        /* Функция, проверяющая используется ли параметра выражения в данном базовом параметра */
        public virtual bool IsUsedParam(Guid guid)
        {
            bool chekChild = false;
            foreach (BasicSettings item in childList)
            {
                // Returns true as soon as any descendant uses the GUID; the remaining children are
                // skipped.
                chekChild = item.IsUsedParam(guid);
                if (chekChild)
                    break;
            }
            if (chekChild)
                return true;

            // A BaseParam node answers only through its children, and its own ExpressionGuid is
            // not compared.
            if (IsBaseParam != ParamType.BaseParam)
            {
                return ExpressionGuid == guid;
            }
            return false;
        }

        public bool HasOnlyBaseParams()
        {
            bool chekChild = true;
            foreach (BasicSettings item in childList)
            {
                // One descendant of type Expression makes the whole subtree false; a node with no
                // children depends only on its own type.
                chekChild = item.HasOnlyBaseParams();
                if (!chekChild)
                    break;
            }
            if (!chekChild)
                return false;

            return IsBaseParam != ParamType.Expression;
        }

        public virtual void UpdateGuidsAfterPaste(List<DesignerParamExpression> copyParamsList, List<DesignerParamExpression> currentParamsList)
        {
            // Guid.Empty means no match, and the old GUID is kept rather than cleared.
            Guid newGuid = FindGuidForUpdate(ExpressionGuid, copyParamsList, currentParamsList);
            if (newGuid != Guid.Empty)
            {
                ExpressionGuid = newGuid;
            }

            // Null is checked here, unlike in the other recursive methods, so a node whose list
            // was set to null is left as it is.
            if (childList == null || childList.Count <= 0)
                return;
            foreach (var child in childList)
            {
                child.UpdateGuidsAfterPaste(copyParamsList, currentParamsList);
            }
        }

        protected static Guid FindGuidForUpdate(Guid oldGuid, List<DesignerParamExpression> copyParamsList, List<DesignerParamExpression> currentParamsList)
        {
            Guid targetGuid = Guid.Empty;
            // The old GUID is looked up among the copied parameters, then the first current
            // parameter with the same ParamField supplies the new GUID. When several share that
            // field, the first one wins.
            var oldParam = copyParamsList.FirstOrDefault(a => a.ParamGuid == oldGuid);
            if (oldParam == null)
                return targetGuid;
            DesignerParamExpression newPramToPaste = currentParamsList.FirstOrDefault(a => a.ParamField == oldParam.ParamField);
            if (newPramToPaste != null)
            {
                targetGuid = newPramToPaste.ParamGuid;
            }
            return targetGuid;
        }
    }
}
