// Stand-in for DevExpress.XtraBars.Alerter (DevExpress is not served by NuGet here): an alert is a
// small borderless window shown near the bottom-right of the screen with a caption and a text, which
// its painter draws. No skins or animation; only the members the code calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using System.Linq;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars.Alerter
{
	/// <summary>What an alert shows: caption, text (and the text shown while hot-tracked), an image and a tag.</summary>
	public class AlertInfo
	{
		public AlertInfo(string caption, string text) : this(caption, text, "", null, null)
		{
		}

		public AlertInfo(string caption, string text, string hotTrackedText) : this(caption, text, hotTrackedText, null, null)
		{
		}

		public AlertInfo(string caption, string text, string hotTrackedText, Image image) : this(caption, text, hotTrackedText, image, null)
		{
		}

		public AlertInfo(string caption, string text, string hotTrackedText, Image image, object tag)
		{
			Caption = caption;
			Text = text;
			HotTrackedText = hotTrackedText;
			Image = image;
			Tag = tag;
		}

		public string Caption { get; set; }
		public string Text { get; set; }
		public string HotTrackedText { get; set; }
		public Image Image { get; set; }
		public object Tag { get; set; }
	}

	public interface IAlertControl
	{
		bool AutoHeight { get; }
	}

	/// <summary>Shows alerts: each Show opens a form made by CreateAlertForm.</summary>
	public partial class AlertControl : Component, IAlertControl
	{
		public AlertControl()
		{
		}

		public AlertControl(IContainer container) : this()
		{
			container?.Add(this);
		}

		public bool AutoHeight { get; set; }

		public int AutoFormDelay { get; set; } = 7000;

		public event EventHandler<AlertClickEventArgs> AlertClick;

		protected virtual AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info)
		{
			return new AlertForm(location, control, info);
		}

		public void Show(Form owner, AlertInfo info)
		{
			var area = Screen.PrimaryScreen.WorkingArea;
			var widthArgs = new AlertFormWidthEventArgs(250);
			GetDesiredAlertFormWidth?.Invoke(this, widthArgs);
			var form = CreateAlertForm(new Point(area.Right - widthArgs.Width - 10, area.Bottom - 110), this, info);
			form.Width = widthArgs.Width;
			FormLoad?.Invoke(this, new AlertFormLoadEventArgs(form));
			alertForms.Add(form);
			form.FormClosed += (s, e) => alertForms.Remove(form);
			form.FormClosing += (s, e) => FormClosing?.Invoke(this, new AlertFormClosingEventArgs(form, e.CloseReason));
			form.Click += (s, e) => AlertClick?.Invoke(this, new AlertClickEventArgs(info));
			if (AutoFormDelay > 0)
			{
				var timer = new Timer { Interval = AutoFormDelay };
				timer.Tick += (s, e) => { timer.Dispose(); form.Close(); };
				timer.Start();
			}
			form.Show(owner);
		}

		public void Show(Form owner, string caption, string text)
		{
			Show(owner, new AlertInfo(caption, text));
		}

		public void Show(Form owner, string caption, string text, string hotTrackedText)
		{
			Show(owner, new AlertInfo(caption, text, hotTrackedText));
		}

		private readonly System.Collections.Generic.List<AlertForm> alertForms = new System.Collections.Generic.List<AlertForm>();

		/// <summary>The alert forms open now.</summary>
		public System.Collections.Generic.List<AlertForm> AlertFormList => new System.Collections.Generic.List<AlertForm>(alertForms);

		public bool AllowHtmlText { get; set; }
		public bool ShowPinButton { get; set; } = true;
		public AlertFormDisplaySpeed FormDisplaySpeed { get; set; } = AlertFormDisplaySpeed.Moderate;

		/// <summary>Raised when an alert form is made, before it is shown.</summary>
		public event AlertFormLoadEventHandler FormLoad;

		/// <summary>Asks the width of the next alert form.</summary>
		public event GetDesiredFormWidthEventHandler GetDesiredAlertFormWidth;

		public bool AllowHotTrack { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;

		/// <summary>Raised when an alert form closes.</summary>
		public event AlertFormClosingEventHandler FormClosing;
	}

	public enum AlertFormDisplaySpeed { Slow, Moderate, Fast, Instant, Instantly = Instant }

	public partial class AlertFormLoadEventArgs : EventArgs
	{
		public AlertFormLoadEventArgs(AlertForm alertForm)
		{
			AlertForm = alertForm;
		}

		public AlertForm AlertForm { get; }
	}

	public delegate void AlertFormLoadEventHandler(object sender, AlertFormLoadEventArgs e);

	public class AlertFormClosingEventArgs : EventArgs
	{
		public AlertFormClosingEventArgs(AlertForm alertForm, CloseReason closeReason)
		{
			AlertForm = alertForm;
			CloseReason = closeReason;
		}

		public AlertForm AlertForm { get; }
		public CloseReason CloseReason { get; }
	}

	public delegate void AlertFormClosingEventHandler(object sender, AlertFormClosingEventArgs e);

	public class AlertFormWidthEventArgs : EventArgs
	{
		public AlertFormWidthEventArgs(int width)
		{
			Width = width;
		}

		public int Width { get; set; }
	}

	public delegate void GetDesiredFormWidthEventHandler(object sender, AlertFormWidthEventArgs e);

	public class AlertClickEventArgs : EventArgs
	{
		public AlertClickEventArgs(AlertInfo info)
		{
			Info = info;
		}

		public AlertInfo Info { get; }
	}

	/// <summary>An alert window: its painter draws it.</summary>
	public class AlertFormCore : Form
	{
		private AlertPainter painter;

		protected AlertFormCore(Point location, IAlertControl control, AlertInfo info)
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			Location = location;
			Size = new Size(250, 100);
			Control = control;
			Info = info;
		}

		public IAlertControl Control { get; }
		public AlertInfo Info { get; }

		protected virtual AlertPainter CreatePainter() => new AlertPainter(this);

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			painter ??= CreatePainter();
			painter.Draw(new GraphicsCache(e.Graphics));
		}
	}

	public class AlertForm : AlertFormCore
	{
		public AlertForm(Point location, IAlertControl control, AlertInfo info) : base(location, control, info)
		{
		}

		public AlertInfo AlertInfo => Info;
	}

	/// <summary>Draws an alert window: its caption in bold over its text.</summary>
	public class AlertPainter
	{
		public AlertPainter(AlertFormCore form)
		{
			Owner = form;
		}

		public AlertFormCore Owner { get; }

		internal void Draw(GraphicsCache cache) => DrawContent(cache, null);

		protected virtual void DrawContent(GraphicsCache cache, Skin skin)
		{
			var info = Owner.Info;
			if (info == null)
				return;
			using (var bold = new Font(Owner.Font, FontStyle.Bold))
			{
				cache.Graphics.DrawString(info.Caption ?? "", bold, SystemBrushes.ControlText, 8, 6);
				cache.Graphics.DrawString(info.Text ?? "", Owner.Font, SystemBrushes.ControlText, new RectangleF(8, 26, Owner.ClientSize.Width - 16, Owner.ClientSize.Height - 32));
			}
		}
	}
}

namespace DevExpress.XtraBars.Alerter
{
	public partial class AlertControl
	{
		public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag)
		{
			Show(owner, new AlertInfo(caption, text, hotTrackedText, image, tag));
		}
	}
}

namespace DevExpress.XtraBars.Alerter
{
	public interface IMouseEventRaiser
	{
		void RaiseMouseUp(MouseEventArgs e);
		void RaiseMouseDown(MouseEventArgs e);
		void RaiseMouseClick(MouseEventArgs e);
		void RaiseMouseMove(MouseEventArgs e);
		void RaiseMouseEnter();
		void RaiseMouseLeave();
	}
}

// The alert form's own buttons (close, pin) as the form-load handler sees them: their visibility is kept.
namespace DevExpress.XtraBars.Alerter
{
	public partial class AlertFormLoadEventArgs
	{
		public AlertFormButtons Buttons { get; } = new AlertFormButtons();
	}

	public class AlertFormButtons
	{
		public AlertFormButton CloseButton { get; } = new AlertFormButton();
		public AlertFormButton PinButton { get; } = new AlertFormButton();
	}

	public class AlertFormButton
	{
		public bool Visible { get; set; } = true;
	}
}
