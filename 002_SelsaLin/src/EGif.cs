using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SelsaLin {
  /// <summary>
  /// Copies every frame into its own Bitmap up front. Run advances frames by elapsed time in the
  /// same units as delay.
  /// </summary>
  public class EGif {
    Image img;						//основное изображение gif
    class Frame {
      public Bitmap bmp;	//изображение
      public int delay;		//задержка для кадра
    };
    Frame[] frm;
    double cntTime;				//счетчик времени
    int actF;							//текущий кадр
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
    public Bitmap ActBmp {
      get {
        return frm[actF].bmp;
      }
    }
    public bool b = false;

    public EGif(Image gifImage) {
      img = gifImage;
      SplitGif();
    }

    void SplitGif() {
      int FrameCount = CountFrames(img);
      frm = new Frame[FrameCount];
      int[] delay = FrameDelays(img, FrameCount);
      for (int i = 0; i < FrameCount; i++) {
        frm[i] = new Frame();
        frm[i].delay = delay[i];
      }
      img.GetPropertyItem(0x5100);
      // Frame 0 is copied with frame 0 active.
      if (FrameCount > 1)
        img.SelectActiveFrame(FrameDimension.Time, 0);
      frm[0].bmp = new Bitmap(img);
      for (int i = 1; i < FrameCount; i++) {
        img.SelectActiveFrame(FrameDimension.Time, i);
        frm[i].bmp = new Bitmap(img);
      }
    }


    /// <summary>
    /// Number of frames. libgdiplus files a still GIF under the page dimension alone; it is one frame.
    /// </summary>
    internal static int CountFrames(Image img) {
      if (Array.IndexOf(img.FrameDimensionsList, FrameDimension.Time.Guid) == -1)
        return 1;
      return img.GetFrameCount(FrameDimension.Time);
    }

    /// <summary>
    /// Delays of the frames in milliseconds. The property holds four bytes per frame; multiplying by 10
    /// turns GIF hundredths of a second into milliseconds, e.g. 5 becomes 50. Where it holds only
    /// the active frame's delay (libgdiplus), each frame is selected and its own four bytes are read.
    /// A delay of 0 is taken as 10, the shortest a GIF states, so that Run's loop moves on in time.
    /// </summary>
    internal static int[] FrameDelays(Image img, int FrameCount) {
      byte[] ByteArr = img.GetPropertyItem(0x5100).Value;
      bool ActiveOnly = ByteArr.Length < FrameCount * 4;
      int[] delay = new int[FrameCount];
      for (int i = 0; i < FrameCount; i++) {
        if (ActiveOnly) {
          img.SelectActiveFrame(FrameDimension.Time, i);
          ByteArr = img.GetPropertyItem(0x5100).Value;
        }
        delay[i] = Math.Max((int)BitConverter.ToUInt32(ByteArr, ActiveOnly ? 0 : i * 4), 1) * 10;
      }
      return delay;
    }

    public bool Run(double elTime) {
      cntTime += elTime;
      bool res = false;
      // A large elapsed time can pass several frames, and the remainder carries over. Example:
      // delays of 100 and elapsed 250 gives two steps with 50 left.
      while (cntTime >= frm[actF].delay) {
        cntTime -= frm[actF].delay;
        actF++;
        if (actF >= frm.Length)
          actF = 0;
        res = true;
      }
      return res;
    }
  }
}
