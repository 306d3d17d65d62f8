using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// The Windows calls of the start path: the native libraries loaded early from the program's folder (AppBootstrap.Main),
/// and the splash and about windows drawn as layered windows from their bitmaps. Off Windows (Mono) there is no kernel32 or
/// user32: no library is loaded and the bitmap becomes the form's background.
/// </summary>
internal static class FilePermissions
{
    private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

    [DllImport("kernel32", EntryPoint = "LoadLibraryEx", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr LoadLibraryExNative(string fileName, IntPtr file, uint flags);

    [DllImport("user32", EntryPoint = "SetWindowLong")]
    private static extern int SetWindowLongNative(IntPtr hWnd, int index, int value);

    [DllImport("user32", SetLastError = true)]
    private static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BlendFunction pblend, int dwFlags);

    [DllImport("user32")]
    private static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("user32")]
    private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("gdi32")]
    private static extern IntPtr CreateCompatibleDC(IntPtr hDC);

    [DllImport("gdi32")]
    private static extern bool DeleteDC(IntPtr hdc);

    [DllImport("gdi32")]
    private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

    [DllImport("gdi32")]
    private static extern bool DeleteObject(IntPtr hObject);

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    private struct BlendFunction
    {
        public byte BlendOp, BlendFlags, SourceConstantAlpha, AlphaFormat;
    }

    /// <summary>Loads the library at the path with the given LoadLibraryEx flags (nothing off Windows).</summary>
    internal static IntPtr ApplyAccess(string path, long flags, IntPtr file)
        => IsWindows ? LoadLibraryExNative(path, file, (uint)flags) : IntPtr.Zero;

    internal static int SetWindowLong(IntPtr hWnd, int index, int value)
        => IsWindows ? SetWindowLongNative(hWnd, index, value) : 0;

    /// <summary>Shows the bitmap (with its alpha) as the whole window, at the given opacity.</summary>
    internal static void UpdateLayeredWindow(Form form, Bitmap bitmap, byte opacity)
    {
        if (!IsWindows)
        {
            form.BackgroundImage = bitmap;
            form.Invalidate();
            return;
        }
        IntPtr screenDc = GetDC(IntPtr.Zero);
        IntPtr memDc = CreateCompatibleDC(screenDc);
        IntPtr hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
        IntPtr oldBitmap = SelectObject(memDc, hBitmap);
        try
        {
            var size = new Size(bitmap.Width, bitmap.Height);
            var source = Point.Empty;
            var target = new Point(form.Left, form.Top);
            var blend = new BlendFunction { BlendOp = 0, BlendFlags = 0, SourceConstantAlpha = opacity, AlphaFormat = 1 };
            UpdateLayeredWindow(form.Handle, screenDc, ref target, ref size, memDc, ref source, 0, ref blend, 2);
        }
        finally
        {
            ReleaseDC(IntPtr.Zero, screenDc);
            SelectObject(memDc, oldBitmap);
            DeleteObject(hBitmap);
            DeleteDC(memDc);
        }
    }

    /// <summary>The about window's form: drawn as the splash is.</summary>
    internal static void IntersectRegion(Form form, Bitmap bitmap, byte opacity) => UpdateLayeredWindow(form, bitmap, opacity);
}
