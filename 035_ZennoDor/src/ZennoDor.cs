/*
 * Shows a borderless About window that paints an image from the resources with localized text
 * lines onto a bitmap and displays that bitmap as a layered window. The constructor builds three
 * dictionaries that map each display line to a rectangle, starting with empty rectangles. It picks
 * one of them by the selected language. RenderBackground then draws the chosen lines and writes
 * each drawn line's bounds back into that dictionary. The mouse handlers hit-test those stored
 * bounds to switch the cursor, open a link or dismiss the form, locking the shared dictionary
 * around each pass; CustomBarManager only overrides one interval.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ZennoDor.Classes;

namespace ZennoDor
{
	///<summary>
	//Displays application title, version.
	///</summary>
	public class About : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Built once and shared by all three line sets, where it is a key in each dictionary.
		/// </summary>
		private static readonly string separatorLine = A.ept.axmg('…', 35);
		private const int TextFontSize = 9;
		private Bitmap backgroundBitmap;
		private readonly Font textFont;
		private const int TextLeft = 250;
		private readonly Point textStart, secondTextStart;
		private readonly ResourceManager resources;
		private readonly bool isFirstLanguage, isSecondLanguage;
		/// <summary>
		/// Each maps a line's text to the rectangle it occupies on screen; the rectangles stay
		/// empty until RenderBackground fills them for the chosen set.
		/// </summary>
		private readonly Dictionary<string, Rectangle> firstLanguageLines, defaultLines;
		private readonly Dictionary<string, Rectangle> secondLanguageLines;
		private readonly Dictionary<string, Rectangle> lines;
		private IContainer components;

		public About()
		{
            // A 9-point font, used both to measure and to draw every line, so the hit rectangles
            // match the drawn text.
            textFont = new Font(A.ac.ulg(46781), TextFontSize, FontStyle.Regular, GraphicsUnit.Point);
			textStart = new Point(TextLeft, 220);
			secondTextStart = new Point(TextLeft, 310);
			resources = new ResourceManager(A.ac.ulg(46794), A.eie.awws(A.ngr.bpsv(typeof (A.dg).TypeHandle)));
			// Both flags come from comparing the selected language with a fixed string; a result
			// of 0 sets the flag, and the first flag wins at the selection below.
			isFirstLanguage = A.ear.awgy(A.bf.vjr.selectedLang, A.ac.ulg(46805), true) == 0;
			isSecondLanguage = A.ear.awgy(A.bf.vjr.selectedLang, A.ac.ulg(46810), true) == 0;
            var entries = new Dictionary<string, Rectangle>();
			// The title line is assembled from five parts; the fourth part is picked by a boolean
			// check, and the three sets repeat this pattern with their own outer parts.
			var titleParts = new string[]
			{
				A.ac.ulg(46815),
				A.ddo.aukj(A.rqb.bzkd(A.tsu.cdwu(A.dtd.avre()))),
				A.ac.ulg(46534),
				A.pnj.burk() ? A.ac.ulg(46873) : A.ac.ulg(46868),
				A.ac.ulg(46878)
            };
			A.lia.blqk(entries, A.nkr.bqbj(titleParts), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(46901), new Rectangle());
            A.lia.blqk(entries, separatorLine, new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(46964), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47045), new Rectangle());
            A.lia.blqk(entries, A.heu.bcxy(separatorLine, A.ac.ulg(47096)), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47099), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47140), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47171), new Rectangle());
			firstLanguageLines = entries;
            entries = new Dictionary<string, Rectangle>();
            A.lia.blqk(entries, A.nkr.bqbj(new[]
            {
	            A.ac.ulg(47216),
	            A.ddo.aukj(A.rqb.bzkd(A.tsu.cdwu(A.dtd.avre()))),
	            A.ac.ulg(46534),
	            A.pnj.burk()
		            ? A.ac.ulg(46873)
		            : A.ac.ulg(46868),
	            A.ac.ulg(47259)
            }), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47270), new Rectangle());
            A.lia.blqk(entries, separatorLine, new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47329), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47412), new Rectangle());
            A.lia.blqk(entries, A.heu.bcxy(separatorLine, A.ac.ulg(47096)), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47461), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47140), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47504), new Rectangle());
			defaultLines = entries;
			entries = new Dictionary<string, Rectangle>();
			var title = A.nkr.bqbj(new[]
			{
				A.ac.ulg(47553),
				A.ddo.aukj(A.rqb.bzkd(A.tsu.cdwu(A.dtd.avre()))),
				A.ac.ulg(46534),
				A.pnj.burk()
					? A.ac.ulg(46873)
					: A.ac.ulg(46868),
				A.ac.ulg(47562)
			});
			A.lia.blqk(entries, title, new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47567), new Rectangle());
            A.lia.blqk(entries, separatorLine, new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47600), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47653), new Rectangle());
            A.lia.blqk(entries, A.heu.bcxy(separatorLine, A.ac.ulg(47096)), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47461), new Rectangle());
            A.lia.blqk(entries, A.ac.ulg(47662), new Rectangle());
			secondLanguageLines = entries;
            // Event handlers are attached here, before lines is chosen.
            InitializeComponent();
			// When this check holds, the constructor stops early, so lines stays null and no
			// bitmap is rendered.
			if (A.dlq.avbg(this)) {
				return;
			}
			// If neither language flag is set, the default set is used.
			lines = isFirstLanguage ? firstLanguageLines : (isSecondLanguage ? secondLanguageLines : defaultLines);
			RenderBackground();
		}

        ///<summary>
        //Make the form a layered window showing the rendered image.
        ///</summary>
        private void ApplyLayeredWindow(object sender,
            EventArgs e)
        {
            if (A.dlq.avbg(this))
            {
                return;
            }
            // Reads the window's current style value, ORs in 524288 (0x80000) and writes it back
            // at index -20, and only then applies the bitmap with alpha 255.
            var style = A.exh.aycc(A.feu.ayry(this));
            style |= 524288;
            A.iz.agym(A.cvu.attz(this), -20, style);
            if (backgroundBitmap != null)
            {
                A.iz.agym((Form) this, backgroundBitmap, (byte) 255);
            }
        }

        ///<summary>
        //Load and resize image.
        ///</summary>
        private void RenderBackground()
        {
            // The image comes from a byte array stored in the resources.
            var image = A.dly.avbw(A.lii.blra(A.ix.agxy((byte[]) A.nkz.bqbz(resources, A.ac.ulg(46681)))));
            var width = A.ewz.aybm(image);
            var height = A.epl.axlq(image);
            // The form is resized to the image only when its width or height differs, keeping its
            // current location.
            if (A.bsd.arjh(this) != width || A.dem.aumg(this) != height)
            {
                A.chz.asqy(this, A.cxa.atwm(this), A.cpn.atgs(this), width, height);
            }
            backgroundBitmap = A.can.asaz(width, height);
            var graphics = A.btb.arlf(backgroundBitmap);
            try
            {
                A.blo.aqvp(graphics, TextRenderingHint.ClearTypeGridFit);
                A.jfn.bheg(graphics, SmoothingMode.AntiAlias);
                A.irb.bfzy(graphics, PixelOffsetMode.HighSpeed);
                // The full image is drawn first, so the text lands on top of it.
                A.ijm.bfkk(graphics, image, new Rectangle( 0, 0, A.ewz.aybm(image), A.epl.axlq(image)));
                // Text starts at (250, 220), and each line moves the pen down from there.
                var position = textStart;
	            var lockTarget = lines;
	            var lockTaken = false;
                try
                {
	                A.gxp.bciy(lockTarget, ref lockTaken);
                    // Enumerates a snapshot, because the loop writes rectangles back into lines,
                    // and changing a Dictionary while enumerating it throws.
                    foreach (var pair in lines.ToArray())
                    {
	                    var entry = pair;
	                    var text = A.iby.beut(A.hmx.bdpg(ref entry));
	                    // Lines with empty text are not drawn and only add a fixed 12-pixel gap.
	                    if (!A.gig.bbcm(text))
	                    {
		                    var size = A.hul.beew(graphics, text, textFont);
		                    // The stored rectangle is the pen position plus the measured size
		                    // truncated to int; for example, a height of 14.6 gives 14.
		                    A.gxx.bcjo(lines, A.hmx.bdpg(ref entry), new Rectangle(A.ftn.azxa(ref position), A.fem.ayri(ref position), (int) A.hfk.bcze(ref size), (int) A.ftv.azxq(ref size)));
		                    A.gbi.bant(graphics, text, textFont, A.gqj.bbtq(), A.giw.bbds(position));
		                    // The next line starts below this one by its truncated height plus 2;
		                    // starting at y=220 with height 14, the next y is 236.
		                    A.fmh.azie(ref position, 0, (int) A.ftv.azxq(ref size) + 2);
	                    }
	                    else
	                    {
		                    A.fmh.azie(ref position, 0, 12);
	                    }
                    }
                }
                finally
                {
	                // The lock is released only if it was actually taken, so a failed acquire does
	                // not release a lock this code does not hold.
	                if (lockTaken)
	                {
		                A.eaj.awgi(lockTarget);
	                }
                }
            }
            finally
            {
                if (graphics != null)
                {
	                // The Graphics is disposed even if drawing throws; the bitmap itself is kept
	                // for ApplyLayeredWindow.
	                A.drp.avny(graphics);
                }
            }
        }

        ///<summary>
        ///Handle href click on links area.
        ///</summary>
        private void HandleMouseClick(object sender, MouseEventArgs e)
        {
            var lockTarget = lines;
            var lockTaken = false;
            try
            {
	            A.gxp.bciy(lockTarget, ref lockTaken);
	            string url = null;
	            // If no rectangle contains the click, FirstOrDefault returns a default pair whose
	            // key fails the check below, and the form is dismissed; if rectangles overlap, the
	            // first match wins.
	            var hit = lines.FirstOrDefault(x => x.Value.Contains(e.Location));
	            if (A.iig.bfhw(A.hmx.bdpg(ref hit)))
	            {
	                A.rqj.bzku(this);
	                return;
	            }
	            // A key that passes the first check gets a fixed prefix to become the URL; a key
	            // that passes the second check is used as is; any other line dismisses the form.
	            if (A.ttc.cdxk(A.hmx.bdpg(ref hit), A.ac.ulg(46698)))
	            {
	                url = A.heu.bcxy(A.ac.ulg(46701), A.hmx.bdpg(ref hit));
	            }
	            else
	            {
	                if (A.ttc.cdxk(A.hmx.bdpg(ref hit), A.ac.ulg(46716)))
	                {
	                    url = A.hmx.bdpg(ref hit);
	                }
	                else
	                {
	                    A.rqj.bzku(this);
	                }
	            }
	            if (url != null)
	            {
	                try
	                {
	                    // Opening the URL is guarded so that a failure is reported with the URL in
	                    // the message instead of escaping the click handler.
	                    A.pnr.busa(url);
	                }
	                catch (Exception ex)
	                {
                        GlobalSettings.agqo(A.heu.bcxy(A.ac.ulg(46725), url), ex, (InstalledModule) null, new object[0]);
	                }
	            }
            }
            finally
            {
                if (lockTaken)
                {
	                A.eaj.awgi(lockTarget);
                }
            }
        }

        ///<summary>
        ///Set cursor if hovering over link area.
        ///</summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
	        var lockTarget = lines;
	        var lockTaken = false;
	        try
	        {
		        A.gxp.bciy(lockTarget, ref lockTaken);
		        var point = A.exp.aycs(e);
		        var hit = lines.FirstOrDefault(x => x.Value.Contains(point));
		        // The link cursor is shown when the hovered key passes either of two string
		        // checks, which only partly match the tests the click handler uses, and the other
		        // cursor is shown otherwise.
		        if (!A.gig.bbcm(A.hmx.bdpg(ref hit)) &&
		            (A.eqb.axmw(A.hmx.bdpg(ref hit), A.ac.ulg(46716)) ||
		             A.ttc.cdxk(A.hmx.bdpg(ref hit), A.ac.ulg(46698))))
		        {
			        A.dtm.avru(this, A.eim.awxi());
		        }
		        else
		        {
			        A.dtm.avru(this, A.eaz.awho());
		        }
	        }
	        finally
	        {
		        if (lockTaken)
		        {
			        A.eaj.awgi(lockTarget);
		        }
	        }
        }

        ///<summary>
        //User wants to close without clicking URL link.
        ///</summary>
        private void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
	        // Any key dismisses the form, whatever key was pressed.
	        A.rqj.bzku(this);
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// Only the designer container is disposed here.
					A.drp.avny(components);
				}
			}
			
			base.Dispose(disposing);
		}

        ///<summary>
        //Builder generated.
        ///</summary>
        private void InitializeComponent()
        {
            A.btj.arlw(this);
            A.blw.aqwf(this, new SizeF(6f, 13f));
            A.jfv.bhey(this, AutoScaleMode.Font);
            A.irj.bgao(this, new Size(320, 240));
            A.iju.bfla(this, FormBorderStyle.None);
            A.icg.bevk(this, false);
            A.hut.befm(this, false);
            A.pgf.bucv(this, A.ac.ulg(46770));
            A.hnf.bdpw(this, false);
            A.hfs.bczv(this, FormStartPosition.CenterScreen);
            A.gyf.bcke(this, A.ac.ulg(46770));
            A.gqr.bbug(this, new EventHandler(ApplyLayeredWindow));
            A.gje.bbej(this, new KeyPressEventHandler(HandleKeyPress));
            A.gbq.baok(this, new MouseEventHandler(HandleMouseClick));
            A.fud.azyh(this, new MouseEventHandler(HandleMouseMove));
            A.fmp.aziu(this, false);
        }
    }

    ///<summary>
	//A bar manager with a long submenu open/close interval.
	///</summary>
	public class CustomBarManager : BarManager
	{
		public CustomBarManager()
		{
		}

		public CustomBarManager(IContainer container)
			: base(container)
		{
		}

        /// <summary>
        /// Returns 100000 in place of the base value, so submenus take that long to open or close.
        /// </summary>
        public override int SubMenuOpenCloseInterval => 100000;
    }
}
