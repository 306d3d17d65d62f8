/*
 * Copies a bitmap's locked pixel memory into a managed byte array, lets callers read, overwrite or
 * OR single bytes by (x, y), then writes the array back and unlocks. LockBits must run before any
 * pixel access. Edits reach the bitmap only when UnlockBits copies the array back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AutoGRAPHFieldsProcessing
{
   public class FieldsProcessingLockBitmap
   {
      readonly Bitmap bitmap;
      private nint scan0 = IntPtr.Zero;
      private BitmapData bitmapData;
      public byte[] Pixels { get; set; }
      public int Width { get; private set; }
      public int Height { get; private set; }
      public int Stride { get; private set; }

      public FieldsProcessingLockBitmap(Bitmap source) => bitmap = source;

      public void LockBits()
      {
         try
         {
            Width = bitmap.Width;
            
            Height = bitmap.Height;

            var rect = new Rectangle(0, 0, Width, Height);

            bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            
            Stride = bitmapData.Stride;

            // Stride includes any row padding, so the copy covers whole padded rows, Stride *
            // Height bytes.
            int x = Stride * Height;

            scan0 = bitmapData.Scan0;

            Pixels = new byte[x];

            Marshal.Copy(scan0, Pixels, 0, x);
         }
         catch (Exception ex)
         {
            throw ex;
         }
      }
      public void UnlockBits()
      {
         try
         {
            Marshal.Copy(Pixels, 0, scan0, Pixels.Length);

            bitmap.UnlockBits(bitmapData);
         }
         catch (Exception ex)
         {
            throw ex;
         }
      }
      /// <summary>
      /// Indexing assumes one byte per x, so x is a byte offset within the row. For example, with
      /// Stride 12, (3, 2) reads byte 27.
      /// </summary>
      public byte GetPixel(int x, int y) => Pixels[y * Stride + x];

      public void SetPixel(int x, int y, byte b) => Pixels[y * Stride + x] = b;

      /// <summary>
      /// ORs bits into the existing byte, so repeated marks accumulate instead of replacing earlier
      /// ones.
      /// </summary>
      public void UpdatePixel(int x, int y, byte b) => Pixels[y * Stride + x] |= b;
   }
}
