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
      int FrameCount = img.GetFrameCount(FrameDimension.Time);
      frm = new Frame[FrameCount];
      byte[] ByteArr = img.GetPropertyItem(0x5100).Value;
      for (int i = 0; i < FrameCount; i++) {
        frm[i] = new Frame();
        // Four bytes per frame. Multiplying by 10 turns GIF hundredths of a second into
        // milliseconds, e.g. 5 becomes 50. Where the property holds only the active frame's
        // delay (libgdiplus), the frame is selected and its own four bytes are read.
        int ind = i * 4;
        if (ByteArr.Length < FrameCount * 4) {
          img.SelectActiveFrame(FrameDimension.Time, i);
          ByteArr = img.GetPropertyItem(0x5100).Value;
          ind = 0;
        }
        frm[i].delay = (int)BitConverter.ToUInt32(ByteArr, ind) * 10;
      }
      img.GetPropertyItem(0x5100);
      // Frame 0 is copied with frame 0 active.
      img.SelectActiveFrame(FrameDimension.Time, 0);
      frm[0].bmp = new Bitmap(img);
      for (int i = 1; i < FrameCount; i++) {
        img.SelectActiveFrame(FrameDimension.Time, i);
        frm[i].bmp = new Bitmap(img);
      }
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
