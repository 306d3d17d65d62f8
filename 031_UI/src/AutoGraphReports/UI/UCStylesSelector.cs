/*
 * Shows style collections as a scrollable row of UCStylePainter controls and keeps exactly one of
 * them selected. Loading settings adds four built-in collections with fixed Guids, then the user's
 * saved collections. It restores the stored selection by Guid, or selects the first painter if
 * that Guid is not found. Saving writes back the selected Guid and every non-built-in collection
 * still in the panel, so deleted painters drop out of the saved list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGraphReports.UI
{
	public partial class UCStylesSelector : GarraTix.ModuleControl
	{
		/// <summary>
		/// Built-in collections. They are rebuilt on every load with the same Guids, so a saved
		/// selection can match them again.
		/// </summary>
		AGStyleCollection agWhiteTomato;
		AGStyleCollection agDarkBlue;
		AGStyleCollection agRed;
		AGStyleCollection agGreen;

		/// <summary>
		/// Must be assigned before settings are loaded, because every painter is passed to
		/// TranslateForm before it is added.
		/// </summary>
		internal GarraTix.UI.IZennoDor ZennoDor;

		private System.ComponentModel.IContainer components = null;
		private FlowLayoutPanel flowLayoutPanel1;

		public UCStylesSelector()
		{
			InitializeComponent();
		}

		private void UCStylePainter_Load(object sender, EventArgs e)
		{
			this.flowLayoutPanel1.Focus();
		}

		private void UCStylesSelector_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
		{
			UCStylePainter usp;
			ModComSettings settings = e.SettingsObject as ModComSettings;

			// The last two arguments are the two colors given to the new collection.
			agWhiteTomato = Reporter.CreateStyleCollection(Guid.Parse("{4EC157D4-0566-4cf6-BFA4-425BEDE54A3E}"), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));

			agDarkBlue = Reporter.CreateStyleCollection(Guid.Parse("{4CC579A2-E2A8-46ef-B38F-65338F8B7B97}"), Color.Black, Color.FromKnownColor(KnownColor.DarkGray));

			agRed = Reporter.CreateStyleCollection(Guid.Parse("{C7C50CA7-0AB2-4f71-96AD-80D033E95338}"), Color.Red, Color.IndianRed);

			agGreen = Reporter.CreateStyleCollection(Guid.Parse("{29E3F88E-32C8-4d66-9076-725934A5AC36}"), Color.Green, Color.LimeGreen);

			// true flags the painter as built-in. The save handler filters on that flag and leaves
			// these out of StyleCollections.
			usp = new UCStylePainter(agWhiteTomato, true);
			ZennoDor.TranslateForm(usp);
			usp.OnClone += UCStylesSelector_OnClone;
			usp.OnDelete += UCStylePainter_OnDelete;
			usp.OnChangeSelected += UCStylesSelector_OnChangeSelected;
			this.flowLayoutPanel1.Controls.Add(usp);
			usp.Selected = true;

			usp = new UCStylePainter(agDarkBlue, true);
			ZennoDor.TranslateForm(usp);
			usp.OnClone += UCStylesSelector_OnClone;
			usp.OnDelete += UCStylePainter_OnDelete;
			usp.OnChangeSelected += UCStylesSelector_OnChangeSelected;
			this.flowLayoutPanel1.Controls.Add(usp);

			usp = new UCStylePainter(agRed, true);
			ZennoDor.TranslateForm(usp);
			usp.OnClone += UCStylesSelector_OnClone;
			usp.OnDelete += UCStylePainter_OnDelete;
			usp.OnChangeSelected += UCStylesSelector_OnChangeSelected;
			this.flowLayoutPanel1.Controls.Add(usp);

			usp = new UCStylePainter(agGreen, true);
			ZennoDor.TranslateForm(usp);
			usp.OnClone += UCStylesSelector_OnClone;
			usp.OnDelete += UCStylePainter_OnDelete;
			usp.OnChangeSelected += UCStylesSelector_OnChangeSelected;
			this.flowLayoutPanel1.Controls.Add(usp);

			// Saved user collections follow the built-ins and are flagged false, so they are
			// written back when settings are saved.
			foreach (AGStyleCollection agColl in settings.StyleCollections)
			{
				usp = new UCStylePainter(agColl, false);
				ZennoDor.TranslateForm(usp);
				usp.OnClone += UCStylesSelector_OnClone;
				usp.OnDelete += UCStylePainter_OnDelete;
				usp.OnChangeSelected += UCStylesSelector_OnChangeSelected;
				this.flowLayoutPanel1.Controls.Add(usp);
			}

			// first check if the stored selected style is present
			UCStylePainter selUsp = this.flowLayoutPanel1.Controls.OfType<UCStylePainter>().FirstOrDefault(e => e.agStyleCollection.Guid == settings.selectedStyleGuid);
			if (selUsp != null)
			{
				selUsp.Selected = true;
				selUsp.Focus();
				this.flowLayoutPanel1.ScrollControlIntoView(selUsp);
			}
			else
			{
				// The four built-ins are always added first, so index 0 is the agWhiteTomato
				// painter.
				selUsp = this.flowLayoutPanel1.Controls[0] as UCStylePainter;
				if (selUsp != null)
				{
					selUsp.Selected = true;
					selUsp.Focus();
					this.flowLayoutPanel1.ScrollControlIntoView(selUsp);
				}
			}
		}

		private void UCStylesSelector_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
		{
			ModComSettings settings = e.SettingsObject as ModComSettings;

			// Takes the Guid of the first selected painter. With no selection, FirstOrDefault
			// yields the default Guid.
			settings.selectedStyleGuid = this.flowLayoutPanel1.Controls.OfType<UCStylePainter>().Where(e => e.Selected).Select(e => e.agStyleCollection.Guid).FirstOrDefault();

			// get custom styles
			var list = this.flowLayoutPanel1.Controls.OfType<UCStylePainter>().Where(e => e.isBase == false).Select(e => e.agStyleCollection).ToList();
			settings.StyleCollections = list;
		}

		/// <summary>
		/// Enforces single selection: the painter raising the event keeps its state, and every
		/// other painter is deselected.
		/// </summary>
		private void UCStylesSelector_OnChangeSelected(UCStylePainter e)
		{
			foreach (UCStylePainter usp in this.flowLayoutPanel1.Controls.OfType<UCStylePainter>())
			{
				if (usp == e)
					continue;
				usp.Selected = false;
			}

		}
		/// <summary>
		/// Only the panel holds the painter, so removing it also drops its collection from the next
		/// save.
		/// </summary>
		private void UCStylePainter_OnDelete(UCStylePainter e)
		{
			this.flowLayoutPanel1.Controls.Remove(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Event wiring: UCStylesSelector_GetControlSettings handles SetControlSettings, and
		/// UCStylesSelector_SetControlSettings, which fills the panel, handles GetControlSettings.
		/// </summary>
		private void InitializeComponent()
		{
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Dock = DockStyle.Fill;
			this.flowLayoutPanel1.Location = new Point(0, 0);
			this.flowLayoutPanel1.Name = ResourceStrings.LookupString(31725);
			this.flowLayoutPanel1.Size = new Size(573, 562);
			this.flowLayoutPanel1.TabIndex = 5;
			// 
			// UCStylesSelector
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Margin = new Padding(5, 3, 5, 3);
			this.Name = ResourceStrings.LookupString(29710);
			this.SettingsGroupIndex = 2;
			this.Size = new Size(573, 562);
			this.Text = ResourceStrings.LookupString(29726);
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.UCStylesSelector_GetControlSettings);
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.UCStylesSelector_SetControlSettings);
			this.Load += new EventHandler(this.UCStylePainter_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
