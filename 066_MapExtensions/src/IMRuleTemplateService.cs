/*
 * Lists templates as a dictionary of string arrays and loads a single template by lang and name.
 */
namespace Map.Extensions
{
    using System.Collections.Generic;

    public interface IMRuleTemplateService
    {
        Dictionary<string, string[]> GetTemplateList();

        TemplateResult GetTemplate(string lang, string name);
    }
}
