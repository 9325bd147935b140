/*
 * Runs a turn-based two-side tank game on a 15×15 grid drawn into a picture box, together with a
 * map editor that toggles brick and wall cells and saves the map to a text file. NewGame places
 * four tanks per side, reloads the map and hands the turn to the first living tank. Key presses
 * then move, turn or fire the active tank, and Tab passes the turn round the tank list. A fired
 * shot is advanced cell by cell by the timer, which on impact removes a brick, marks a flag as
 * lost, or asks FrmShot for the damage to a tank. ReDrawField repaints the whole board after every
 * change and ends with DrawInfo; the field array, tank list, active index and remaining action
 * points and shots are the state all handlers share.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.IO;

using SelsaLin;

namespace TanksDesk
{
    public partial class Form1 : Form
    {   private static class Sett
        {
            /// <summary>
            /// Starting hit points for each tank type, copied into Tank.Hits by the Tank
            /// constructor.
            /// </summary>
            public static int LifeMiddle = 5;
            public static int LifeHavy = 10;
            /// <summary>
            /// Per-turn budgets handed out by SetNextTank; each step forward costs one action
            /// point.
            /// </summary>
            public static int APntMiddle = 7;  //очки действий - Action ActionPoints APnt
            public static int APntHavy = 4;  //очки действий тяжелого танка 
            /// <summary>
            /// Shots per turn; each shot that ends lowers the count by one, except a tank hit under
            /// SingleShotInTank, which sets it to zero.
            /// </summary>
            public static int DartsMiddle = 3; //сколько выстрелов - по умолчанию
            public static int DartsHavy = 3;
            /// <summary>
            /// Read by Form1_KeyDown and ExecuteShot; with MoveShotFree neither of them resets
            /// action points or shots, so only the budgets limit a turn.
            /// </summary>
            public static MoveRules MoveRule = MoveRules.MoveShotFree;
            /// <summary>
            /// When true, a tank hit passes all remaining shots to FrmShot and then ends shooting
            /// for the turn; when false it passes one and uses up one.
            /// </summary>
            public static bool SingleShotInTank = false; //выстрел 1 сотрясает танк    
        }

        /// <summary>
        /// Stored in Save.txt as the digit of each value (Empty 0, Brick 1, Wall 2), so reordering
        /// the members changes how saved maps load; IsObstracle treats every non-Empty cell as
        /// blocking.
        /// </summary>
        private enum CellType { Empty, Brick, Wall } //ячейки поля

        /// <summary>
        /// The order must stay clockwise from Up, because Tank.Bmp uses the integer value to index
        /// its four rotated sprites.
        /// </summary>
        private enum Directions { Up, Right, Down, Left }

        private enum MoveRules { MoveThenShot, MoveAndShotInAnyOrder, MoveShotFree }
        /*MoveThenShot         - сначала ход, потом выстрел
         MoveAndShotInAnyOrder - можно в любом порядке, но только 1 раз
         MoveShotFree          - можно в любом порядке сколько угодно  
         */
        /// <summary>
        /// Легкий - Товарищ
        /// Тяжелый - Фриц
        /// </summary>        
        private enum TankType { Middle, Havy }

        /// <summary>
        /// A tank on the grid: its cell, hit points, type, facing and side number, plus its sprite
        /// pre-rotated for every facing.
        /// </summary>
        private class Tank
        { public Point Pos;
            public int Hits; //жизнь
            public TankType tp;
            public Directions Direction;
            /// <summary>
            /// Index 0 to 3 matches Up, Right, Down, Left because the constructor builds bmpL in
            /// that order.
            /// </summary>
            public Bitmap Bmp { get { return bmpL[(int)Direction]; } }
            /// <summary>
            /// Damage is subtracted without clamping, so Hits can be negative; any value of zero or
            /// below counts as dead.
            /// </summary>
            public bool Dead { get { return Hits <= 0; } }
            /// <summary>
            /// Y grows downward, so Up from (5, 14) gives (5, 13); the result can lie outside the
            /// field, and callers test it with IsObstracle before using it.
            /// </summary>
            public Point NextPos
            {
                get
                {
                    switch (Direction)
                    {
                        case Directions.Up:
                            return new Point(Pos.X, Pos.Y - 1);
                        case Directions.Right:
                            return new Point(Pos.X + 1, Pos.Y);
                        case Directions.Down:
                            return new Point(Pos.X, Pos.Y + 1);
                        case Directions.Left:
                            return new Point(Pos.X - 1, Pos.Y);
                        default:
                            throw new Exception("ошибка NextPoint. Неизвестное направление");
                    }
                }
            }

            /// <summary>
            /// NewGame gives 2 to the tanks in the bottom row and 1 to those in the top row.
            /// </summary>
            public int Side = 1;  //сторона танка

            private Bitmap[] bmpL = new Bitmap[4];
            /// <summary>
            /// Hits is taken from Sett by type; any other TankType value would leave it at 0, which
            /// counts as dead.
            /// </summary>
            public Tank(Point pos, TankType tp, Directions Direction, Bitmap bmp, int Side)
            {


                this.Pos = pos;
                this.tp = tp;
                this.Direction = Direction;
                this.Side = Side;

                switch (tp)
                {
                    case TankType.Middle:
                        Hits = Sett.LifeMiddle;
                        break;
                    case TankType.Havy:
                        Hits = Sett.LifeHavy;
                        break;
                }

                // Every rotation starts from the previous sprite, so the array always ends up in
                // Directions order.
                bmpL[0] = EBmp.ConvertBMPTo32bit(bmp);  //вверх
                bmpL[1] = EBmp.Rotate90Clockwise(bmpL[0]);  //вправо
                bmpL[2] = EBmp.Rotate90Clockwise(bmpL[1]);  //вниз
                bmpL[3] = EBmp.Rotate90Clockwise(bmpL[2]);  //влево
            }
        }  // Tank

        /// <summary>
        /// The single projectile in flight: its current cell, its direction and the type passed in
        /// when it was fired.
        /// </summary>
        private class Shot
        { 
            public Point pos;
            public Directions Direction;

            public TankType Tp;

            /// <summary>
            /// Same stepping rule as Tank.NextPos, and likewise unchecked against the field bounds.
            /// </summary>
            public Point NextPos
            {
                get
                {
                    switch (Direction)
                    {
                        case Directions.Up:
                            return new Point(pos.X, pos.Y - 1);
                        case Directions.Right:
                            return new Point(pos.X + 1, pos.Y);
                        case Directions.Down:
                            return new Point(pos.X, pos.Y + 1);
                        case Directions.Left:
                            return new Point(pos.X - 1, pos.Y);
                        default:
                            throw new Exception("ошибка NextPoint. Неизвестное направление");
                    }
                }
            }

            public Shot(Point pos, Directions Direction, TankType Tp)
            {
                this.pos = pos;
                this.Direction = Direction;

                this.Tp = Tp;
            }
        }
        
        /// <summary>
        /// Loaded once in the Form1 constructor; the second sprite of each pair is the first turned
        /// 180 degrees for the top side.
        /// </summary>
        private static class Bmps //спрайты основной игры
        {
            public static Bitmap Flag1;
            public static Bitmap Flag2;
            public static Bitmap FlagOver1;
            public static Bitmap FlagOver2;
            public static Bitmap GameOver1;
            public static Bitmap GameOver2;
          
        }

        /// <summary>
        /// Pixel size of one cell; 15 cells of 32 pixels give 480, the size of the im picture box.
        /// </summary>
        private const int step = 32;
        private const int len = 15;
        /// <summary>
        /// Indexed as [x, y], column first, everywhere including SaveData and LoadData, where each
        /// text line is one row y.
        /// </summary>
        private CellType[,] fld = new CellType[len, len];
        /// <summary>
        /// NewGame fixes the order: indices 0 to 3 are the bottom tanks and 4 to 7 the top ones.
        /// GameOver1 and GameOver2 test exactly these indices, and SetNextTank hands out turns in
        /// this order.
        /// </summary>
        private List<Tank> Tanks = new List<Tank>();
        /// <summary>
        /// Non-null only while a projectile is in flight; Form1_KeyDown refuses a new shot until
        /// tmrMain_Tick sets it back to null.
        /// </summary>
        private Shot shot; //обратить внимание! с маленькой буквы объект
        /// <summary>
        /// Bottom flag at column 7 of the last row, top flag at column 7 of the first; a shot
        /// reaching either cell sets the matching FlagOver field.
        /// </summary>
        private Point Flag1 = new Point(7, 14);
        private Point Flag2 = new Point(7, 0);
            
        private bool FlagOver1; //Флажек
        private bool FlagOver2;
        /// <summary>
        /// Remaining moves and shots of the active tank, refilled by SetNextTank on each new turn.
        /// </summary>
        private int ActionPoints;
        private int Shots;
        /// <summary>
        /// Record whether the active tank has moved or fired this turn; under MoveAndShotInAnyOrder
        /// they cancel the other kind of action afterwards.
        /// </summary>
        private bool bMove;
        private bool bShot;
        /// <summary>
        /// Raised by SetNextTank on every turn it hands out and shown in the info panel.
        /// </summary>
        private int CntPlayers;
        /// <summary>
        /// Pixel offset of the drawn shot along its path, reset by ExecuteShot and stepped by
        /// tmrMain_Tick.
        /// </summary>
        private int ShortN;
        private bool GameOver
        { get { return GameOver1 || GameOver2; } }
        /// <summary>
        /// The bottom side has lost once its flag is shot or all four of its tanks have no hits
        /// left.
        /// </summary>
        private bool GameOver1
        {
            get
            {
                if (FlagOver1)
                {
                    return true;
                }

                if (Tanks[0].Hits < 1 && Tanks[1].Hits < 1 && Tanks[2].Hits < 1 && Tanks[3].Hits < 1)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same test for the top side, using tanks 4 to 7.
        /// </summary>
        private bool GameOver2
        {
            get
            {
                if (FlagOver2)
                {
                    return true;
                }

                if (Tanks[4].Hits < 1 && Tanks[5].Hits < 1 && Tanks[6].Hits < 1 && Tanks[7].Hits < 1)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Vertical pixel position of the sliding game-over picture; int.MinValue means the slide
        /// has not started, so the first game-over tick sets the starting point.
        /// </summary>
        private int GameOverY = int.MinValue;
        /// <summary>
        /// Index into Tanks of the tank whose turn it is; -1 only until SetNextTank first runs,
        /// which then starts scanning at 0.
        /// </summary>
        int ATankInd = -1;
        /// <summary>
        /// When set, Form1_Shown opens a single test FrmShot dialog and closes the form instead of
        /// starting play.
        /// </summary>
        public static bool IsTestShot = false;
        Font fnt = new Font("Arial", 8, FontStyle.Bold); //стиль
        Font fnt1 = new Font("Arial", 7, FontStyle.Bold);
        /// <summary>
        /// White at alpha 200, so the badge behind each tank's numbers lets the sprite show
        /// through.
        /// </summary>
        Brush brPnl = new SolidBrush(Color.FromArgb(200, Color.White));
        Font fntInfo = new Font("Atial", 10, FontStyle.Bold);
        /// <summary>
        /// The blank bitmaps sized to the picture boxes must exist before ReDrawField and DrawInfo
        /// call Graphics.FromImage, and the sprites must load before NewGame draws the board.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            im.Image = new Bitmap(im.Width, im.Height);
            imInfo.Image = new Bitmap(imInfo.Width, imInfo.Height);
                        
            Bmps.Flag1 = EBmp.ConvertBMPTo32bit(TanksDesk.Properties.Resources.flag);
            Bmps.Flag2 = EBmp.Rotate180(Bmps.Flag1);
            
            Bmps.FlagOver1 = EBmp.ConvertBMPTo32bit(TanksDesk.Properties.Resources.FlagOver);
            Bmps.FlagOver2 = EBmp.Rotate180(Bmps.FlagOver1);
            Bmps.GameOver1 = EBmp.ConvertBMPTo32bit(TanksDesk.Properties.Resources.GameOver);
            Bmps.GameOver2 = EBmp.Rotate180(Bmps.GameOver1);
            // DrawImage at a point scales an image by its resolution, so copying the resolution
            // makes both game-over pictures draw at the same size.
            Bmps.GameOver2.SetResolution(Bmps.GameOver1.HorizontalResolution, Bmps.GameOver1.VerticalResolution);
            NewGame();
        }
        private void NewGame()
        {
            // Tanks are rebuilt in a fixed order that the GameOver properties and SetNextTank
            // depend on.
            Tanks.Clear();
            Tanks.Add(new Tank(new Point(0, 14), TankType.Middle, Directions.Up, Properties.Resources.Танк1_2, 2));
            Tanks.Add(new Tank(new Point(5, 14), TankType.Havy, Directions.Up, Properties.Resources.Танк3_2, 2));
            Tanks.Add(new Tank(new Point(9, 14), TankType.Havy, Directions.Up, Properties.Resources.Танк3_2, 2));
            Tanks.Add(new Tank(new Point(14, 14), TankType.Middle, Directions.Up, Properties.Resources.Танк1_2, 2));

            Tanks.Add(new Tank(new Point(0, 0), TankType.Middle, Directions.Down, Properties.Resources.Танк1_1, 1));
            Tanks.Add(new Tank(new Point(5, 0), TankType.Havy, Directions.Down, Properties.Resources.Танк3_1, 1));
            Tanks.Add(new Tank(new Point(9, 0), TankType.Havy, Directions.Down, Properties.Resources.Танк3_1, 1));
            Tanks.Add(new Tank(new Point(14, 0), TankType.Middle, Directions.Down, Properties.Resources.Танк1_1, 1));

            
            LoadData();
            // -1 makes SetNextTank start at index 0; that call also fills action points and shots
            // for the tank it picks.
            ATankInd = -1;
            SetNextTank();
            FlagOver1 = false;
            FlagOver2 = false;
            // Reset after SetNextTank, so the opening turn it counted is not shown.
            CntPlayers = 0;
            GameOverY = int.MinValue;
            ReDrawField();
        }

        /// <summary>
        /// Paints in layers: grid lines, bricks and walls, flags, living tanks with badges and the
        /// active tank's dashed frame, the shot, and game-over pictures; then refreshes the box and
        /// redraws the info panel. Each state change calls it.
        /// </summary>
        private void ReDrawField()  //перерисовать поле
        {
            Graphics gr = Graphics.FromImage(im.Image);
            gr.Clear(Color.Black);
            Pen penRect = new Pen(Color.FromArgb(49, 49, 49));
            Pen penActTank = new Pen(Color.Orange, 2);
            penActTank.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            for (int i = 0; i < len; i++)
                for (int j = 0; j < len; j++)
                    gr.DrawRectangle(penRect, i * step, j * step, step, step);
            for (int i = 0; i < len; i++)
                for (int j = 0; j < len; j++)
                {
                    switch (fld[i, j])
                    {
                        case CellType.Brick:

                            gr.DrawImage(Properties.Resources.Brick, i * step, j * step);
                            break;
                        case CellType.Wall:
                            gr.DrawImage(Properties.Resources.Wall, i * step, j * step);
                            break;
                    }
                }
            // A flag shows its lost sprite whenever its side has lost, including when all of that
            // side's tanks are dead.
            gr.DrawImage(GameOver1 ? Bmps.FlagOver1 : Bmps.Flag1, Flag1.X * step, Flag1.Y * step);
            gr.DrawImage(GameOver2 ? Bmps.FlagOver2 : Bmps.Flag2, Flag2.X * step, Flag2.Y * step);

            for (int i = 0; i < Tanks.Count; i++)
            {
                if (!Tanks[i].Dead)
                {
                    // Inset one pixel past the grid line, matching the 30×30 frame drawn around
                    // the active tank.
                    gr.DrawImage(Tanks[i].Bmp, Tanks[i].Pos.X * step + 1, Tanks[i].Pos.Y * step + 1);
                    DrawPanel(i + 1, gr, Tanks[i]);

                    if (i == ATankInd)
                    {
                        gr.DrawRectangle(penActTank, Tanks[i].Pos.X * step + 1, Tanks[i].Pos.Y * step + 1, 30, 30);
                    }
                }
            }
            if (shot != null)
            {
                // Centre of the shot's cell in pixels; cell (3, 5) gives (112, 176).
                int x = shot.pos.X * step + 16;
                int y = shot.pos.Y * step + 16;
                switch (shot.Direction)
                {
                    case Directions.Up:
                        gr.FillEllipse(Brushes.White, x - 3, y - 3 - ShortN + 16, 7, 7);
                        break;
                    case Directions.Right:
                        gr.FillEllipse(Brushes.White, x - 3 + ShortN - 16, y - 3, 7, 7);
                        break;
                    case Directions.Down:
                        gr.FillEllipse(Brushes.White, x - 3, y - 3 + ShortN - 16, 7, 7);
                        break;
                    case Directions.Left:
                        gr.FillEllipse(Brushes.White, x - 3 - ShortN + 16, y - 3, 7, 7);
                        break;
                }
            }
            // Both pictures use the same GameOverY, which tmrMain_Tick moves each tick.
            if (GameOver1)
            {
                gr.DrawImage(Bmps.GameOver1, 200, GameOverY);
            }
            if (GameOver2)
            {
                gr.DrawImage(Bmps.GameOver2, 200, GameOverY);
            }
            penRect.Dispose();
            penActTank.Dispose();
            gr.Dispose();
            im.Refresh();
            DrawInfo();
        }

        /// <summary>
        /// Draws a badge inside the tank's cell: a heart with the hit count, and the active tank's
        /// remaining action points or a dash for every other tank. ATankInd must already point at a
        /// tank.
        /// </summary>
        private void DrawPanel(int num, Graphics gr, Tank tnk)
        {
            gr.FillRectangle(brPnl, tnk.Pos.X * step + 5, tnk.Pos.Y * step + 10, 22, 12);
            gr.DrawImage(Properties.Resources.heart12, tnk.Pos.X * step + 5, tnk.Pos.Y * step + 10);
            gr.DrawString(tnk.Hits.ToString(), fnt1, Brushes.White, tnk.Pos.X * step + 6, tnk.Pos.Y * step + 10);
            gr.DrawString(tnk == Tanks[ATankInd] ? ActionPoints.ToString() : "-", fnt, Brushes.Black, tnk.Pos.X * step + 16, tnk.Pos.Y * step + 9);
        }

        /// <summary>
        /// Redraws the side panel: the key picture at the top, then the turn count and the active
        /// tank's remaining moves and shots.
        /// </summary>
        private void DrawInfo()
        {
            Graphics gr = Graphics.FromImage(imInfo.Image);
            gr.Clear(Color.Black);
            gr.DrawImage(Properties.Resources.Keys, 0, 0, 200, 140);
            //текст
            var atank = Tanks[ATankInd];
            gr.DrawString("Сходилось игроков: " + CntPlayers.ToString(), fntInfo, Brushes.Wheat, 10, 160);
            gr.DrawString("Осталось ходов: " + ActionPoints.ToString(), fntInfo, Brushes.Wheat, 10, 180);
            gr.DrawString("Осталось выстрелов: " + Shots.ToString(), fntInfo, Brushes.Wheat, 10, 200);
            gr.Dispose();
            imInfo.Refresh();
        }
        /// <summary>
        /// Writes one line per row y, each line holding the CellType digit of x = 0 to 14; a row
        /// with only a brick at x = 2 is written as 001000000000000.
        /// </summary>
        private void SaveData()
        {
            StringBuilder sb = new StringBuilder();
            for (int y = 0; y < len; y++)
            {
                for (int x = 0; x < len; x++)
                {
                    sb.Append(((Int32)fld[x, y]).ToString());
                }
                sb.Append("\r\n");
            }
            File.WriteAllText(Application.StartupPath + "\\Save.txt", sb.ToString(), Encoding.UTF8);
        }
        /// <summary>
        /// Clearing first means a missing file leaves an empty field. The file must hold at least
        /// 15 lines of at least 15 digits, which is the layout SaveData writes.
        /// </summary>
        private void LoadData()
        {
            ClearFld(); //перед загрузкой очищаем клетки
            if (File.Exists(Application.StartupPath + "\\Save.txt")) //если файл существует
            {
                string[] ss = File.ReadAllLines(Application.StartupPath + "\\Save.txt", Encoding.UTF8);
                for (int y = 0; y < len; y++)
                {
                    for (int x = 0; x < len; x++)
                    {
                        fld[x, y] = (CellType)Convert.ToInt32(ss[y][x].ToString());
                    }
                }
            }
        }

        private void ClearFld()  //очистка поля
        {
            for (int x = 0; x < len; x++)
            {
                for (int y = 0; y < len; y++)
                {
                    fld[x, y] = CellType.Empty;
                }
            }
        }

        /// <summary>
        /// Only acts in edit mode. Pixel to cell uses integer division, so a press at (100, 40)
        /// edits cell (3, 1); points past the 15th cell are ignored.
        /// </summary>
        private void im_MouseDown(object sender, MouseEventArgs e) //реализация редактирования поля
        {
            int i = e.X / step;
            int j = e.Y / step;
            if (i >= len || j >= len)
                return;
            if (tBtnEdit.Checked)
            {
                // The brick and wall tools toggle a cell on and off, the clear tool always empties
                // it, and the tank tool changes nothing here.
                if (tBtnBrick.Checked) //если выбран кирпич
                {
                    if (fld[i, j] == CellType.Brick) //если клетка - Бриик, то делаем ее пустой
                    {
                        fld[i, j] = CellType.Empty;
                    }
                    else //или делаем ее Brick
                    {
                        fld[i, j] = CellType.Brick;
                    }
                }
                if (tBtnWall.Checked) //здесь тоже, только Wall
                {
                    if (fld[i, j] == CellType.Wall)
                    {
                        fld[i, j] = CellType.Empty;
                    }
                    else
                    {
                        fld[i, j] = CellType.Wall;
                    }
                }
                if (tBtnClear.Checked) //здесь очищаем
                {
                    fld[i, j] = CellType.Empty;
                }
                // NewGame reloads the map from this file, so saving on every edit keeps the next
                // game on the edited map.
                SaveData(); //обязательно сохраняем
                ReDrawField();
            }
        }
        ///<summary>
        ///вызывается при выборе инструмента редактирования
        /// </summary>
        private void tBtnFigure_Click(object sender, EventArgs e)
        {
            // Unchecking all four and then checking the sender makes the tools act as a radio
            // group.
            tBtnBrick.Checked = false;
            tBtnWall.Checked = false;
            tBtnTank.Checked = false;
            tBtnClear.Checked = false;

            (sender as ToolStripButton).Checked = true;
        }
        private void tBtnEdit_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped tBtnEdit.Checked when this handler runs, so the
            // tools are enabled only while edit mode is on.
            tBtnBrick.Enabled = tBtnEdit.Checked;
            tBtnWall.Enabled = tBtnEdit.Checked;
            tBtnTank.Enabled = tBtnEdit.Checked;
            tBtnClear.Enabled = tBtnEdit.Checked;
        }

        private bool IsBorder(int x, int y)
        {
            // True for any cell outside 0 to 14 on either axis.
            if (x < 0 || y < 0 || x >= len || y >= len) //вышел за пределы поля
                return true;
            return false;
        }
        private int GetTankInd(int x, int y)
        {
            // Skips the active tank and dead tanks, so the mover never blocks itself and wrecks
            // never block; returns the first match or -1.
            for (int i = 0; i < Tanks.Count; i++)
            {
                if (i != ATankInd && !Tanks[i].Dead && Tanks[i].Pos.X == x && Tanks[i].Pos.Y == y)
                {
                    return i;
                }
            }
            return -1;
        }

        private bool IsObstracle(Point pnt)
        {
            return IsObstracle(pnt.X, pnt.Y);
        }

        private bool IsObstracle(int x, int y) //препятствие - проверяются все виды(стены, граница, танки)
        {
            // The || order matters: IsBorder is tested first so fld is never indexed outside the
            // array.
            return IsBorder(x, y) || fld[x, y] != CellType.Empty || GetTankInd(x, y) != -1;
        }

        /// <summary>
        /// Ignored once the game is over. An arrow matching the facing moves one cell for one
        /// action point; any other arrow only turns the tank, at no cost. Space fires, and Tab
        /// passes the turn after a confirmation if moves or shots remain.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (GameOver)
            {
                return;
            }


            var atank = Tanks[ATankInd];
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left)
            {
                Directions Direction = Directions.Up;
                if (e.KeyCode == Keys.Right)
                {
                    Direction = Directions.Right;
                }
                if (e.KeyCode == Keys.Down)
                {
                    Direction = Directions.Down;
                }
                if (e.KeyCode == Keys.Left)
                {
                    Direction = Directions.Left;
                }

                if (atank.Direction == Direction) //мы передвинем наш танк в бижайшую ячейку 
                {
                    if (ActionPoints > 0 && !IsObstracle(atank.NextPos)) //если нет препятствий
                    {
                        atank.Pos = atank.NextPos;

                        ActionPoints--; //убирает очки передвижения 
                        bMove = true;
                        // Under MoveAndShotInAnyOrder, moving after a shot gives up the shots
                        // still left.
                        if (Sett.MoveRule == MoveRules.MoveAndShotInAnyOrder && bShot)
                        {
                            Shots = 0;
                        }
                        ReDrawField();

                    }

                }
                else //если меняем направление, не двигаемся , а меняем
                {
                    atank.Direction = Direction;
                    ReDrawField();
                }
            }
            else if (e.KeyCode == Keys.Space) //стреляем. Shots - остаток выстрелов
            {
                // Only one projectile may exist at a time. It starts in the cell ahead, so a
                // target right next to the tank is hit on the next timer tick.
                if (shot == null && Shots > 0) //мы можем выстрелить
                {
                    ExecuteShot(atank.NextPos, atank.Direction, atank.tp);
                }
            }
            else if (e.KeyCode == Keys.Tab) //передача хода другому танку
            {

                bool bSetNext = true;
                // The confirmation appears only when moves or shots are left; answering No keeps
                // the current tank.
                if (ActionPoints > 0 || Shots > 0)
                {
                    if (MessageBox.Show("У игрока еще не закончены действия, перейти к другому?", "Переход к другому игроку", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        bSetNext = false;
                    }
                }
                if (bSetNext)
                {
                    SetNextTank(); //передаем ход другому танку
                    ReDrawField(); //здесь обновляяем
                }
            }
        }


        /// <summary>
        /// SetNextTank - меняет очередь ходах и выстрелах по порядку/Если первый (-1 + 1 = 0) 
        /// - ИНАЧЕ ТО ВТОРОЙ(0 + 1 = 1) и т.д. пока не сделаем полный круг для всех 8 танков
        /// </summary>
        private void SetNextTank()
        {
            // Scans at most Tanks.Count positions after the current one, wrapping round; with
            // ATankInd 6 of 8 it tries 7, 0, 1 and so on, and the first living tank gets the turn.
            // If every tank is dead nothing changes.
            for (int i = 0; i < Tanks.Count; i++)
            {
                int j = i + ATankInd + 1;
                if (j >= Tanks.Count)
                {
                    j = j - Tanks.Count;
                }
                if (!Tanks[j].Dead)
                {
                    this.ATankInd = j;
                    // A fresh budget is set by type each turn; nothing left over from earlier
                    // turns is carried forward.
                    this.ActionPoints = Tanks[j].tp == TankType.Havy ? Sett.APntHavy : Sett.APntMiddle;
                    this.Shots = Tanks[j].tp == TankType.Havy ? Sett.DartsHavy : Sett.DartsMiddle;
                    CntPlayers++;
                    bMove = false; //чтобы можно было передвигаться следующему танку, а не тому, что ходил
                    bShot = false;
                    break;
                }
            }
        }

         /// <summary>
         /// Метод выстрела танка
        ///  ExecuteShot - Выполнить выстрел
         /// </summary>
         /// <param name="pos"></param>
         /// <param name="Direction"></param>
         /// <param name="Tp"></param>
        private void ExecuteShot(Point pos, Directions Direction, TankType Tp)
        {
            // Shots is not lowered here; tmrMain_Tick or ShotTank lowers it when the shot ends.
            shot = new Shot(pos, Direction, Tp);
            ShortN = 0;
            // Under MoveThenShot any shot ends movement; under MoveAndShotInAnyOrder only a shot
            // after moving does.
            if (Sett.MoveRule == MoveRules.MoveThenShot) //если сначала ход, потом выстрел, то очки после выстрела =0
            {
                ActionPoints = 0;
            }
            else if (Sett.MoveRule == MoveRules.MoveAndShotInAnyOrder && bMove) //если можно двигаться в любом порядке и стрелять и танк был сдвинут, следовательно, очки действия = 0
            {
                ActionPoints = 0;
            }
            bShot = true;
            tmrMain.Start();
        }

        /// <summary>
        /// Stops first so no further tick arrives while this one runs, including while ShotTank's
        /// modal dialog is open; it restarts at the end only if a shot is still flying or the game
        /// is over.
        /// </summary>
        private void tmrMain_Tick(object sender, EventArgs e) //в этом тикере мы делаем выстрел
        {
            tmrMain.Stop();

            if (shot != null)
            {
                // Flag cells are not blocked in fld, so they are tested separately. The branches
                // below are tried in order: tank, border, brick, flag, and otherwise wall.
                if (IsObstracle(shot.pos) || shot.pos == Flag1 || shot.pos == Flag2) //если снаряд попал в препятствие
                {
                    int tind = GetTankInd(shot.pos.X, shot.pos.Y);
                    if (tind != -1)
                    {
                        // ShotTank returns the damage and also updates Shots, so this branch does
                        // not lower Shots itself.
                        Tanks[tind].Hits -= ShotTank(Tanks[tind].tp);
                        shot = null;
                    }
                    else if (IsBorder(shot.pos.X, shot.pos.Y))  //если до границы
                    {
                        shot = null; //обнуляем выстрел
                        Shots--;
                    }
                    else if (fld[shot.pos.X, shot.pos.Y] == CellType.Brick) //если наткнулись на кирпич..стираем его
                    {
                        // Bricks are destroyed; walls fall to the final branch and remain.
                        fld[shot.pos.X, shot.pos.Y] = CellType.Empty;
                        shot = null;
                        Shots--;
                    }
                    else if (shot.pos == Flag1)
                    {
                        FlagOver1 = true;
                        shot = null;
                        Shots--;
                    }
                    else if (shot.pos == Flag2)
                    {
                        FlagOver2 = true;
                        shot = null;
                        Shots--;
                    }
                    else
                    {
                        shot = null; //попали в стенку
                        Shots--;
                    }
                }
                else
                {
                    // Adding a whole step always reaches the threshold, so the shot moves exactly
                    // one cell per tick and ShortN goes back to 0. The dot is then drawn 16 pixels
                    // behind the cell centre, on the edge the shot came from.
                    ShortN += step; //если мы не попали, то ShortN += step
                    if (ShortN >= step)
                    {
                        ShortN = 0;
                        shot.pos = shot.NextPos;
                    }
                }
            }
            // The first game-over tick sets the start point. A bottom loss starts at 480 and rises
            // 2 pixels per tick; a top loss starts at minus the picture height, rounded down to
            // even, and falls 2 per tick. Even values meet 220 exactly, so 480 stops there after
            // 130 ticks. If both sides have lost, the upward path is used.
            if (GameOver)
            {
                if (GameOverY == int.MinValue)
                {
                    GameOverY = GameOver1 ? im.Height / 2 * 2 : -(Bmps.GameOver2.Height / 2 * 2);
                }
                else
                {
                    if (GameOverY != 220)
                    {

                        GameOverY += GameOver1 ? -2 : 2;
                    }
                }
            }
            ReDrawField();

            // Keeps ticking while the shot flies and, after game over, for as long as the form
            // runs.
            if (shot != null || GameOver)
            {
                tmrMain.Start();
            }
        }

        /// <summary>
        /// Opens FrmShot modally, passing 90 for a heavy target and 60 otherwise, then 3 and a shot
        /// count, and returns the sum of the numbers it gives back as damage.
        /// </summary>
        private int ShotTank(TankType tnkTp)
        {
            FrmShot frm = new FrmShot();
            int[] nums = frm.ShowDialog(tnkTp == TankType.Havy ? 90 : 60, 3, Sett.SingleShotInTank ? Shots : 1);
            frm.Dispose();
            int num = 0;
            for (int i = 0; i < nums.Length; i++)
            {
                num += nums[i];
            }
            if (Sett.SingleShotInTank)
            {
                Shots = 0;
            }
            else
            {
                Shots--;
            }
            return num;
        }

        private void im_Click(object sender, EventArgs e)
        {
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Test mode shows one dialog with fixed arguments and then closes the application
            // window.
            if (IsTestShot)
            {
                FrmShot frm = new FrmShot();
                frm.ShowDialog(50, 4, 10);

                frm.Dispose();
                this.Close();
            }
        }
        private void tBtnNew_Click(object sender, EventArgs e) //запуск кнопки новая игра
        {
            this.NewGame();
        }
        private void tBtnHelp_Click(object sender, EventArgs e)
        {
            // Opens Help.txt from the program's folder with whatever program the shell associates
            // with text files.
            System.Diagnostics.Process.Start(Application.StartupPath + "\\Help.txt");
        }

    }
}
