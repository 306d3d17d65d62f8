/*
 * Draws a 32-bit ARGB Bitmap onto a device context through GDI's SetDIBitsToDevice, using a pinned
 * int buffer. RenderBitmap does nothing for a bitmap that is null, empty or in any other pixel
 * format. Otherwise, under a lock, it resizes the buffer and header when the size changes, copies
 * the pixels and draws them at the origin. The pinned handle is freed on resize, Dispose or
 * finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

internal sealed class MapSettingsStore : IDisposable {
	~MapSettingsStore() {
		this.Dispose();
	}

	public void Dispose() {
		bool isAllocated = this.pixelsHandle.IsAllocated;
		if (isAllocated) {
			this.pixelsHandle.Free();
		}
		GC.SuppressFinalize(this);
	}

	private void Resize(int wid, int hei) {
		bool isAllocated = this.pixelsHandle.IsAllocated;
		if (isAllocated) {
			this.pixelsHandle.Free();
		}
		this.width = wid;
		this.height = hei;
		this.pixels = new int[this.width * this.height];
		this.pixelsHandle = GCHandle.Alloc(this.pixels, GCHandleType.Pinned);
		this.bitmapInfo.Header.BitCount = 32;
		this.bitmapInfo.Header.Planes = 1;
		this.bitmapInfo.Header.HeaderSize = 40;
		this.bitmapInfo.Header.Width = this.width;
		// A negative height marks the DIB as top-down, so buffer row 0 is the top line, in the
		// same row order that LockBits gives.
		this.bitmapInfo.Header.Height = -this.height;
		// Four bytes per pixel: for a 100 by 50 image, 5000 pixels shifted left by 2 gives 20000
		// bytes.
		this.bitmapInfo.Header.SizeImage = this.width * this.height << 2;
		this.bounds = new Rectangle(0, 0, wid, hei);
	}

	internal void RenderBitmap(HandleRef target, Bitmap src) {
		bool flag = src is null;
		if (!flag) {
			bool flag2 = src.Width == 0 || src.Height == 0;
			if (!flag2) {
				bool flag3 = src.PixelFormat != PixelFormat.Format32bppArgb;
				if (!flag3) {
					object obj = this.syncRoot;
					Monitor.Enter(obj);
					try {
						bool flag4 = src.Height != this.height || src.Width != this.width;
						if (flag4) {
							this.Resize(src.Width, src.Height);
						}
						BitmapData bitmapData = src.LockBits(this.bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
						// The count is in ints, so width times height ints cover every 32bpp
						// pixel.
						Marshal.Copy(bitmapData.Scan0, this.pixels, 0, this.width * this.height);
						src.UnlockBits(bitmapData);
						// Sends all height scan lines from the start of the buffer to (0,0). A
						// colorUse of 0 means the bits hold RGB values, not palette indices.
						SetDIBitsToDevice(target, 0, 0, this.width, this.height, 0, 0, 0, this.height, ref this.pixels[0], ref this.bitmapInfo, 0U);
					} finally {
						Monitor.Exit(obj);
					}
				}
			}
		}
	}

	[DllImport("gdi32", EntryPoint = "SetDIBitsToDevice")]
	private static extern int SetDIBitsToDevice(HandleRef hdc, int xDest, int yDest, int destWidth, int destHeight, int xSrc, int ySrc, int startScan, int scanLines, ref int bits, [In] ref MapSettingsStore.BitmapInfo bitmapInfo, uint colorUse);

	private int width;

	private int height;

	private int[] pixels = null;

	private GCHandle pixelsHandle = default(GCHandle);

	private MapSettingsStore.BitmapInfo bitmapInfo;

	private Rectangle bounds = new Rectangle(0, 0, 0, 0);

	private object syncRoot = new object();

	private struct BitmapInfoHeader {
		public int HeaderSize;

		public int Width;

		public int Height;

		public short Planes;

		public short BitCount;

		public int Compression;

		public int SizeImage;

		public double XPelsPerMeter;

		public double YPelsPerMeter;
	}

	private struct BitmapInfo {
		public MapSettingsStore.BitmapInfoHeader Header;

		public int Colors;
	}
}
