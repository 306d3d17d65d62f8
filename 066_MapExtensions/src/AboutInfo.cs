/*
 * Registers a singleton IAboutInfo with a DryIoc container and returns the same container so that
 * registrations can be chained. Each member of the implementation returns a fixed contact string,
 * and Phones and EMails build a new array on every read.
 */
using DBLayer.Interfaces;
using DryIoc;

namespace Map.Extensions
{
    public static class AboutInfoRegister
    {
        public static IContainer UseAboutInfo(this IContainer c)
        {
            c.Register<IAboutInfo, AboutInfo>(Reuse.Singleton);
            return c;
        }
    }

    class AboutInfo : IAboutInfo
    {
        public string Dealers => @"http://www.vendor.example/group/dealers";
        public string[] Phones => new string[] { "+420(000)00-00-00 (Europe)", "+7 (000) 000-00-00 (Russia)" };
        public string[] EMails => new string[] { "mail@vendor.example", "support@vendor.example" };
        public string Skype => @"vendor.support";
        public string City => "000000, Sampletown";
        public string Street => "Sample St., 1";
    }
}
