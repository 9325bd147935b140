/*
 * Plays a GIF bitmap in place. The frame count and per-frame millisecond delays come from EGif's
 * helpers, and Run advances the frame index by elapsed time. ActBmp then selects that frame on the
 * one stored bitmap each time it is read, instead of keeping copies of every frame.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SelsaLin {
  public class EGif1 {
    Bitmap img;						//основное изображение gif
    double cntTime;				//счетчик времени
    int actF;							//текущий кадр
    int[] delay;
    public int Width {
      get {
        return img.Width;
      }
    }
    public int Height {
      get {
        return img.Height;
      }
    }
    int len = 1;
    public Bitmap ActBmp {
      get {
        if (len == 1)
          return img;
        img.SelectActiveFrame(FrameDimension.Time, actF);
        if (actF == 0)
          return img;
        // Frames after the first come back as a new Bitmap copy on every read, while frame 0 and a
        // still image return the stored bitmap itself.
        return new Bitmap(img);
      }
    }

    public EGif1(Bitmap gifImage) {
      img = gifImage;
      SplitGif();
    }

    void SplitGif() {
      len = EGif.CountFrames(img);
      delay = EGif.FrameDelays(img, len);
    }


    public bool Run(double elTime) {
      if (len == 1)
        return false;
      cntTime += elTime;
      bool res = false;
      while (cntTime >= delay[actF]) {
        cntTime -= delay[actF];
        actF++;
        if (actF >= len)
          actF = 0;
        res = true;
      }
      return res;
    }
  }
}
