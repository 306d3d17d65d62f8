/*
 * Holds the Normal and Disabled SVG palettes of a DevExpress skin. When built from a
 * UserLookAndFeel, it fills both palettes at once and refreshes them on every StyleChanged event.
 * A null skin clears both palettes.
 */
using System;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;

namespace GarraTix.UI.Dx
{
	public class SvgPalettes
	{
		private readonly UserLookAndFeel _lookAndFeel;

		public ISvgPaletteProvider Normal { get; protected set; }
		public ISvgPaletteProvider Disabled { get; protected set; }

		/// <summary>
		/// Leaves both palettes null and subscribes to nothing, so the caller must call UpdateFrom
		/// before the palettes are available.
		/// </summary>
		public SvgPalettes()
		{
		}

		public SvgPalettes(UserLookAndFeel lookAndFeel)
		{
			if (lookAndFeel == null)
				throw new ArgumentNullException(nameof(lookAndFeel));

			_lookAndFeel = lookAndFeel;
			_lookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
			UpdateFrom(_lookAndFeel);
		}

		public void UpdateFrom(Skin skin)
		{
			if (skin != null)
			{
				Normal = skin.SvgPalettes[ObjectState.Normal];
				Disabled = skin.SvgPalettes[ObjectState.Disabled];
			}
			else
			{
				Normal = null;
				Disabled = null;
			}
		}

		public void UpdateFrom(ISkinProvider skinProvider)
		{
			UpdateFrom(CommonSkins.GetSkin(skinProvider));
		}

		private void LookAndFeel_StyleChanged(object sender, EventArgs e)
		{
			var skinProvider = sender as ISkinProvider;
			// Ignores senders that cannot supply a skin, keeping the previous palettes.
			if (skinProvider == null)
				return;

			UpdateFrom(CommonSkins.GetSkin(skinProvider));
		}
	}
}
