// Stand-in for DevExpress.XtraBars.Alerter (DevExpress is not served by NuGet here): an alert is a
// small borderless window shown near the bottom-right of the screen with a caption and a text, which
// its painter draws. No skins or animation; only the members the code calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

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
			var form = CreateAlertForm(new Point(area.Right - 260, area.Bottom - 110), this, info);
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
	}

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
