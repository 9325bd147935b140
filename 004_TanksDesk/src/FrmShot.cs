/*
 * Runs a timed series of random shots at a round ring target, draws each one, and returns the
 * score of every shot. ShowDialog(int,int,int) sets the ring geometry and the per-shot buffers,
 * then blocks on the modal form. Once the form is shown, a timer fires one shot every delay1 ms
 * through GetShot, stores its score in ret, and calls ReDraw. After the last shot plus delay2 the
 * form closes and the scores are returned. When Form1.IsTestShot is set, the form instead samples
 * many shots and reports the share of each score, and mouse clicks fire extra shots.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelsaLin;

namespace TanksDesk
{
	public class FrmShot : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer tmrShot;
		private System.Windows.Forms.PictureBox im;

		private Font fnt;
		private Font fntShot;
		private Pen pnShot;
		private int xCntr, yCntr; //Смещение центра
		private int DiamCockshot; //Диаметр кокошота
		private int DiamAll; // Диаметр доски
		private double Step; // Шаг доски
		private Random rnd;
		private DateTime dtStart;
		private int[] ret;


		private int AppleHit; //Число яблок
		private int KolVoDarts; //Число выстрелов

		private Point[] pShots; //0 - серая касса, 1...AppleHit - в кружочек, Другое - мимо
		private int ActShot;
		private int delay1 = 300;  //Задержка между выстрелами
		private int delay2 = 500; // Задержка перед закрытием окна

		public FrmShot()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Everything is drawn into this off-screen bitmap and shown with im.Refresh; Dispose
			// releases it.
			im.Image = new Bitmap(im.Width, im.Height);
			xCntr = im.Width / 2;
			yCntr = im.Height / 2;
			DiamAll = im.Width - 10;
			fnt = new Font("Arial", 12, FontStyle.Bold);
			fntShot = new Font("Arial", 12, FontStyle.Bold);
			pnShot = new Pen(Color.Maroon, 3);
			rnd = new Random();
		}
		public int[] ShowDialog(int CockshotPercent, int AppleHit, int KolVoDarts)
		{
			this.AppleHit = AppleHit;
			this.KolVoDarts = KolVoDarts;
			// Worked example: DiamAll is 490 for the 500 px box, so 50 percent gives DiamCockshot
			// 245. With AppleHit 5, Step is 245/10 = 24.5 px, which is the width of one ring band;
			// five bands fill the radius of 122.5 px.
			DiamCockshot = (int)(DiamAll / 100.0 * CockshotPercent);
			Step = (double)DiamCockshot / (AppleHit * 2);

			pShots = new Point[KolVoDarts];
			// int.MinValue marks a shot that has not been fired yet, and ReDraw skips such
			// entries.
			for (int i = 0; i < KolVoDarts; i++)
				pShots[i] = new Point(int.MinValue, int.MinValue);

			ActShot = 0;
			ret = new int[KolVoDarts];

			// Blocks until Close runs in tmrShot_Tick; by then ret holds one score per shot.
			ShowDialog();
			return ret;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				fnt.Dispose();
				fntShot.Dispose();
				pnShot.Dispose();
				im.Image.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tmrShot = new System.Windows.Forms.Timer(this.components);
            this.im = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.im)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrShot
            // 
            this.tmrShot.Interval = 50;
            this.tmrShot.Tick += new System.EventHandler(this.tmrShot_Tick);
            // 
            // im
            // 
            this.im.Location = new System.Drawing.Point(0, 0);
            this.im.Name = "im";
            this.im.Size = new System.Drawing.Size(500, 500);
            this.im.TabIndex = 0;
            this.im.TabStop = false;
            this.im.MouseDown += new System.Windows.Forms.MouseEventHandler(this.im_MouseDown);
            // 
            // FrmShot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 500);
            this.Controls.Add(this.im);
            this.Name = "FrmShot";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmShot";
            this.Shown += new System.EventHandler(this.FrmShot_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.im)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void FrmShot_Shown(object sender, System.EventArgs e)
		{
			if (Form1.IsTestShot)
			{
				// The array has a slot for every possible score from 0 (miss) up to AppleHit.
				int[] a = new int[AppleHit + 1];
				int b = 0;
				int c = 300000;
				for (int i = 0; i < c; i++)
				{
					b = GetShot();
					a[b]++;
					ret[0] = b;
				}
				ReDraw();
				string msg = "";
				for (int i = 0; i < a.Length; i++)
					msg += (i + ": " + Math.Round((double)a[i] / c * 100, 0) + "%\r\n");
				MessageBox.Show(msg);
			}
			else
			{
				dtStart = DateTime.Now;
				tmrShot.Start();
				ReDraw();
			}
		}
		private void ReDraw()
		{
			Graphics g = Graphics.FromImage(im.Image);
			g.Clear(Color.White);
			DrawTarget(g);
			for (int i = 0; i < KolVoDarts; i++)
			{
				if (pShots[i].X != int.MinValue)
					DrawShot(g, pShots[i], ret[i]);
			}
			// The board outline is drawn after the shots so that it stays on top of them.
			g.DrawEllipse(Pens.LightGray, xCntr - DiamAll / 2, yCntr - DiamAll / 2, DiamAll, DiamAll);
			g.Dispose();
			im.Refresh();
		}
		private void DrawTarget(Graphics gr)
		{
			//Рисую серую кассу
			gr.FillEllipse(Brushes.Wheat, xCntr - DiamCockshot / 2, yCntr - DiamCockshot / 2, DiamCockshot, DiamCockshot);
			//Рисую яблоки
			for (int i = 0; i < AppleHit; i++)
			{
				// d is the outer radius of band i. The innermost band, i = 0, is labelled AppleHit
				// and its label is centred; each other label sits about mid-band above the centre.
				int d = (int)(Step * (i + 1));
				gr.DrawEllipse(Pens.Black, xCntr - d, yCntr - d, d * 2, d * 2);
				int y = yCntr - d + (int)(Step / 2) - 8;
				if (i == 0)
					y = yCntr - 8;
				gr.DrawString((AppleHit - i).ToString(), fnt, Brushes.Black, xCntr - 5, y);
			}
		}

		private void DrawShot(Graphics gr, Point pShot, int val)
		{
			gr.FillEllipse(Brushes.Blue, pShot.X - 5, pShot.Y - 5, 10, 10);
			gr.DrawLine(pnShot, pShot.X - 8, pShot.Y - 8, pShot.X + 8, pShot.Y + 8);
			gr.DrawLine(pnShot, pShot.X + 8, pShot.Y - 8, pShot.X - 8, pShot.Y + 8);
			gr.DrawString(val.ToString(), fnt, Brushes.Red, pShot.X + 8, pShot.Y - 8);
		}
		private int GetShot()
		{
			// Writes the new point into pShots[ActShot], so it overwrites that slot for as long as
			// ActShot does not change.
			int a = GenerateNumShot3(out pShots[ActShot]);
			return a;
		}
		private int GenerateNumShot1(out Point pnt)
		{
			//общ раз доски
			int SumAll = (int)(Math.Pow(Math.PI * DiamAll / 2, 2));

			//Случайное число в этом размере
			int a = rnd.Next(SumAll);
			int dMin = 0, dMax = (int)Step;
			//Определил в какую часть попало число
			int num = 0;
			int newNum = AppleHit;
			bool isFined = false;
			// Takes the first band whose threshold exceeds the random value a. If no band matches,
			// the shot lands between the scoring area and the board edge and scores 0.
			for (int i = 0; i < AppleHit; i++)
			{
				dMin = (int)(Step * i);
				dMax = (int)(Step * (i + 1));
				newNum = AppleHit - i;
				num = (int)Math.Pow(Math.PI * Step * (AppleHit - newNum + 1), 2);
				if (a < num)
				{
					isFined = true;
					break;
				}
			}
			if (!isFined)
			{
				newNum = 0;
				dMin = (int)(Step * AppleHit + 1);
				dMax = DiamAll / 2;
			}
			//Определяю возможное смещение точки
			int b = rnd.Next(dMax - dMin) + dMin;
			//Определяю угол
			double c = rnd.Next(3600) / 10.0;

			//Определ точку на круге
			int x = (int)(xCntr + EMath.Sin(c) * b);
			int y = (int)(yCntr + EMath.Cos(c) * b);

			pnt = new Point(x, y);
			double h = (int)EMath.Hyp(Math.Abs(pnt.X - xCntr), Math.Abs(pnt.Y - yCntr));
			if (h > dMax)
				throw new Exception("123");

			return newNum;
		}

		private int GenerateNumShot2(out Point pnt)
		{
			//Radius
			double h2 = int.MaxValue;
			pnt = new Point(10, 10);
			// Draws points in the square until one falls inside the board circle.
			while (h2 >= DiamAll / 2.0)
			{
				int x = rnd.Next(DiamAll);
				int y = rnd.Next(DiamAll);
				pnt = new Point(x, y);
				h2 = (int)EMath.Hyp(Math.Abs(x - xCntr), Math.Abs(y - yCntr));
			}
			int num = (AppleHit - (int)(h2 / Step));
			return num >= 0 ? num : 0;
		}
		private int GenerateNumShot3(out Point pnt)
		{
			// The radius is uniform over [0, DiamAll/2) in 0.1 px steps and the angle is uniform
			// in tenths of a degree, so points cluster toward the centre rather than spreading
			// evenly by area.
			double h2 = rnd.Next(DiamAll * 5) / 10.0;
			//Определяю угол
			double angle = rnd.Next(3600) / 10.0;

			//Определ точку на круге
			int x = (int)(xCntr + EMath.Sin(angle) * h2);
			int y = (int)(yCntr + EMath.Cos(angle) * h2);
			pnt = new Point(x, y);

			// Worked example: with Step 24.5 and h2 = 60, 60/24.5 truncates to 2, giving a score
			// of 5 - 2 = 3 for AppleHit 5. Radii beyond the last band go negative and are clamped
			// to 0.
			int num = (AppleHit - (int)(h2 / Step));
			return num >= 0 ? num : 0;
		}
		private void tmrShot_Tick(object sender, System.EventArgs e)
		{
			// Milliseconds since Shown. Shot k fires once elapsed exceeds (k+1)*delay1 (300, 600
			// and so on), and the form closes after KolVoDarts*delay1 + delay2.
			int Object = (int)(DateTime.Now - dtStart).TotalMilliseconds;
			if (ActShot == KolVoDarts)
			{
				if (Object - (ActShot * delay1 + delay2) > 0)
				{
					tmrShot.Stop();
					Close();
				}
			}
			else
			if (Object - ActShot * delay1 > delay1)
			{
				ret[ActShot] = GetShot();
				ActShot++;
				ReDraw();
			}
		}

		#region Сервис
		private void im_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Form1.IsTestShot)
			{
				// In test mode ActShot stays 0, so each click replaces shot 0 and its score.
				ret[ActShot] = GetShot();
				ReDraw();
			}
		}
		#endregion
	}
}
