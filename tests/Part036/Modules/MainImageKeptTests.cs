using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Modules.MainImageSelector;
using Xunit;

namespace Tests.Part036.Modules
{
    public class MainImageKeptTests
    {
        [Fact]
        public void TheElementsFormKeepsAPickedMainImage()
        {
            // the elements form stores a page's settings when they differ from its cache and stores a copy, both through
            // the settings serializer, which reads properties only; the image's key, a field, made every pick look
            // unchanged and its copy lost it, so a picked main image was never saved
            var picked = new GrpElmComSettings { mainImage = new MainImageProps("zcar.png") };
            Assert.False(picked.settingsEquals(new GrpElmComSettings { mainImage = new MainImageProps() }));
            Assert.Equal("zcar.png", picked.CloneObject().mainImage.image);
        }
    }
}
