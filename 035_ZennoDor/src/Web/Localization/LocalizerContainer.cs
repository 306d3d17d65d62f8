/*
 * Holds one public field per text section, each marked with the Translatable attribute and created
 * along with the container. It also holds four arrays for day and month names in short and long
 * forms.
 */
using GarraTix;

namespace Web.Localization
{
    public class LocalizerContainer
    {
        /// <summary>
        /// Field initializers run on every construction, so each container gets its own non-null
        /// instance of every section, never shared with another container.
        /// </summary>
        [Translatable]
        public Common Common = new Common();
        [Translatable]
        public Customer Customer = new Customer();
        [Translatable]
        public Settings Settings = new Settings();
        [Translatable]
        public Account Account = new Account();
        [Translatable]
        public Users Users = new Users();
        [Translatable]
        public About About = new About();
        [Translatable]
        public Install Install = new Install();
        [Translatable]
        public Orgs Orgs = new Orgs();
        [Translatable]
        public Roles Roles = new Roles();
        [Translatable]
        public Reports Reports = new Reports();
        [Translatable]
        public IconPack IconPack = new IconPack();
        [Translatable]
        public Notify Notify = new Notify();
        [Translatable]
        public MRules MRules = new MRules();
        [Translatable]
        public Tacho Tacho = new Tacho();
        [Translatable]
        public Intro Intro = new Intro();
        [Translatable]
        public Billing Billing = new Billing();

        /// <summary>
        /// Unlike the sections, these four arrays have no initializer and no Translatable
        /// attribute, so they are null on a new container until something assigns them.
        /// </summary>
        public string[] DayNamesShort;
        public string[] DayNamesLong;
        public string[] MonthNamesShort;
        public string[] MonthNamesLong;
    }

}
