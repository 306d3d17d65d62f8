/*
 * Groups the validation results for a scheme: element results and module results, each keyed by
 * element type, plus the results for return-type parameters. All three are held in public fields
 * that the constructor sets.
 */
using GarraTix;
using ZennoDor.Classes;
using System.Collections.Generic;

namespace ZennoDor
{
    public class SettingsValidatorScheme
    {
        public Dictionary<ElementType, SettingsValidatorElements[]> validatorElementsResult;
        public Dictionary<ElementType, SettingsValidatorModules[]> validatorModulesResult;
        public ValidatorReturnedTypeParameters[] validatorReturnedTypeParameterResult;
        /// <summary>
        /// Stores the three references as given. The dictionaries and the array are not copied, so
        /// later changes made through the caller's references show up here.
        /// </summary>
        public SettingsValidatorScheme(Dictionary<ElementType, SettingsValidatorElements[]> validatorElementsResult, Dictionary<ElementType, SettingsValidatorModules[]> validatorModulesResult,
            ValidatorReturnedTypeParameters[] validatorReturnedTypeParameterResult)
        {
            this.validatorElementsResult = validatorElementsResult;
            this.validatorModulesResult = validatorModulesResult;
            this.validatorReturnedTypeParameterResult = validatorReturnedTypeParameterResult;
        }
        public string ToString(GlobalSettings settings)
        {
            return "";
        }
    }
}
