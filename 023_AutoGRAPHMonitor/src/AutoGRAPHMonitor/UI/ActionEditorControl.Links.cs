namespace AutoGRAPHMonitor.UI
{
    // The rules sheet's call that no file holds: the rules the action may switch on or off.
    public partial class ActionEditorControl
    {
        /// <summary>Offers the scheme's rules (each device's, as the rules sheet lists them) in the linked-rule list.</summary>
        internal void LoadData(LinkRuleModel[] linkRules)
        {
            lueLink.Properties.DataSource = linkRules;
        }
    }
}
