/*
 * xUnit tests that drive the tank game window Form1 without showing it or running a message loop.
 * They read and overwrite its private fields through Ui.Field and Ui.Set, and call its private
 * handlers (OnKeyDown, tmrMain_Tick, tBtnNew_Click, ClearFld) directly through Ui.Call. Dialogs
 * the game opens (FrmShot, message boxes) are answered by Ui timers registered just before the key
 * that opens them. xUnit builds a new instance for each test, so every test starts from a freshly
 * loaded form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TanksDesk;
using Xunit;

namespace Tests
{
    public class TanksDeskTests : IDisposable
    {
        readonly Form1 frm = new Form1();

        public void Dispose()
        {
            frm.Dispose();
            // Check runs after the form is gone so that a failure caught inside a dialog fails
            // this test; it also clears that failure so it cannot leak into the next test.
            Ui.Check();
        }

        object Tank(int i)
        {
            // Tanks is read through the non-generic IList so the tests need not know the element
            // type; index i is the same number ATankInd holds.
            return ((IList)Ui.Field(frm, "Tanks"))[i];
        }

        string Cell(int x, int y)
        {
            // fld is a two-dimensional array indexed [x, y], and ToString on its enum cells yields
            // the member name, for example "Brick".
            return ((Array)Ui.Field(frm, "fld")).GetValue(x, y).ToString();
        }

        void SetCell(int x, int y, string tp)
        {
            Array fld = (Array)Ui.Field(frm, "fld");
            // SetValue needs a value of the array's exact element type, so the name is parsed into
            // that enum rather than passed as a string.
            fld.SetValue(Enum.Parse(fld.GetType().GetElementType(), tp), x, y);
        }

        void Key(Keys k)
        {
            // Calling OnKeyDown directly skips focus and key routing, so the form reacts as if it
            // had the keyboard.
            Ui.Call(frm, "OnKeyDown", new KeyEventArgs(k));
        }

        /// <summary>Fires and ticks the timer until the shell is gone.</summary>
        void Fire()
        {
            Key(Keys.Space);
            // At most 40 ticks, so a shell that never finishes fails the Assert below instead of
            // looping forever.
            for (int i = 0; i < 40 && Ui.Field(frm, "shot") != null; i++)
                Ui.Call(frm, "tmrMain_Tick", null, EventArgs.Empty);
            Assert.Null(Ui.Field(frm, "shot"));
        }

        /// <summary>Empty field: the active tank 0 stands at (0, 14) facing up, tank 4 at (0, 0).</summary>
        void ClearField()
        {
            Ui.Call(frm, "ClearFld");
        }

        [Fact]
        public void StartShowsMapTanksFlagsAndInfo()
        {
            // Save.txt: row 7 starts with three bricks, a wall stands at (4, 7).
            Assert.Equal("Brick", Cell(0, 7));
            Assert.Equal("Wall", Cell(4, 7));
            Assert.Equal("Empty", Cell(3, 7));
            Assert.Equal(8, ((IList)Ui.Field(frm, "Tanks")).Count);
            Assert.Equal(new Point(7, 14), Ui.Field(frm, "Flag1"));
            Assert.Equal(new Point(7, 0), Ui.Field(frm, "Flag2"));
            Assert.Equal(0, Ui.Field(frm, "ATankInd"));
            // Tank 0's budget is 7 action points and 3 shots.
            Assert.Equal(7, Ui.Field(frm, "ActionPoints"));
            Assert.Equal(3, Ui.Field(frm, "Shots"));
        }

        [Fact]
        public void ArrowTurnsForFreeAndFacingArrowMovesForAPoint()
        {
            // Tank 0 starts facing up, so the first Right only turns it; the second moves it from
            // x 0 to 1 and costs one point, 7 to 6.
            Key(Keys.Right);
            Assert.Equal("Right", Ui.Field(Tank(0), "Direction").ToString());
            Assert.Equal(new Point(0, 14), Ui.Field(Tank(0), "Pos"));
            Assert.Equal(7, Ui.Field(frm, "ActionPoints"));
            Key(Keys.Right);
            Assert.Equal(new Point(1, 14), Ui.Field(Tank(0), "Pos"));
            Assert.Equal(6, Ui.Field(frm, "ActionPoints"));
        }

        [Fact]
        public void MoveIsBlockedByBorderBrickWallTankAndNoPoints()
        {
            ClearField();
            // Tank 0 is on the bottom row, y 14, so the first Down turns it and the second tries
            // to leave the field.
            Key(Keys.Down); // faces the border
            Key(Keys.Down);
            Assert.Equal(new Point(0, 14), Ui.Field(Tank(0), "Pos"));
            // Turning up first makes every later Up a move attempt rather than a turn.
            Key(Keys.Up);
            foreach (string tp in new[] { "Brick", "Wall" })
            {
                SetCell(0, 13, tp);
                Key(Keys.Up);
                Assert.Equal(new Point(0, 14), Ui.Field(Tank(0), "Pos"));
            }
            ClearField();
            // Tank 4 is placed straight ahead of tank 0, on the now empty cell.
            Ui.Set(Tank(4), "Pos", new Point(0, 13));
            Key(Keys.Up);
            Assert.Equal(new Point(0, 14), Ui.Field(Tank(0), "Pos"));
            Ui.Set(Tank(4), "Hits", 0); // a dead tank no longer blocks
            // With 0 points the open cell still cannot be entered; with 1 point the move succeeds
            // and leaves 0.
            Ui.Set(frm, "ActionPoints", 0);
            Key(Keys.Up);
            Assert.Equal(new Point(0, 14), Ui.Field(Tank(0), "Pos"));
            Ui.Set(frm, "ActionPoints", 1);
            Key(Keys.Up);
            Assert.Equal(new Point(0, 13), Ui.Field(Tank(0), "Pos"));
            Assert.Equal(0, Ui.Field(frm, "ActionPoints"));
        }

        [Fact]
        public void ShellStopsAtBorderAndWallAndDestroysBrick()
        {
            ClearField();
            // Facing the border at x 0, the shell leaves at once, but the shot is still spent: 3
            // to 2.
            Key(Keys.Left);
            Fire();
            Assert.Equal(2, Ui.Field(frm, "Shots"));
            Key(Keys.Up);
            SetCell(0, 10, "Wall");
            Fire();
            Assert.Equal("Wall", Cell(0, 10));
            SetCell(0, 10, "Brick");
            Fire();
            Assert.Equal("Empty", Cell(0, 10));
            Assert.Equal(0, Ui.Field(frm, "Shots"));
            Key(Keys.Space); // no shots left
            Assert.Null(Ui.Field(frm, "shot"));
            // Tank 4 at (0, 0) stands in the same column behind the brick; its unchanged 5 hits
            // show the shell ended at the brick.
            Assert.Equal(5, Ui.Field(Tank(4), "Hits"));
        }

        [Fact]
        public void TankHitOpensFrmShotWhoseDartsGiveTheDamage()
        {
            ClearField();
            Ui.Set(Tank(0), "Pos", new Point(5, 5)); // below the heavy tank 5 at (5, 0)
            int damage = 0, shots = 0;
            // A throw can score 0, so up to all 3 shots are fired until some damage lands.
            while (damage == 0 && shots < 3)
            {
                int[] darts = null;
                // The timer hooks FormClosed on the next FrmShot, so ret is read as that form
                // closes.
                Ui.When<FrmShot>(f => f.FormClosed += (s, e) => darts = (int[])Ui.Field(f, "ret"));
                Fire();
                shots++;
                Assert.Single(darts);
                Assert.InRange(darts[0], 0, 3);
                damage += darts[0];
            }
            // Heavy tank 5 starts with 10 hits, so its remaining hits equal 10 minus the darts
            // scored.
            Assert.Equal(10 - damage, Ui.Field(Tank(5), "Hits"));
            Assert.Equal(3 - shots, Ui.Field(frm, "Shots"));
        }

        [Fact]
        public void FlagHitEndsTheGameAndKeysAreIgnored()
        {
            // the picture as Mono scales the form here: 517 px high, an odd number
            ((PictureBox)Ui.Field(frm, "im")).Height = 517;
            // the top flag's banner falls from above the field, the bottom flag's rises from below;
            // both stop at 220
            foreach (bool bottom in new[] { false, true })
            {
                // A new game each round resets the flag state left by the previous round.
                Ui.Call(frm, "tBtnNew_Click", null, EventArgs.Empty);
                ClearField();
                // From y 5 facing up the shell reaches the top flag at (7, 0); from y 10 turned
                // down it reaches the bottom flag at (7, 14).
                Ui.Set(Tank(0), "Pos", new Point(7, bottom ? 10 : 5));
                if (bottom)
                    Key(Keys.Down);
                Fire();
                Assert.True((bool)Ui.Field(frm, bottom ? "FlagOver1" : "FlagOver2"));
                for (int i = 0; i < 200; i++)
                    Ui.Call(frm, "tmrMain_Tick", null, EventArgs.Empty);
                Assert.Equal(220, Ui.Field(frm, "GameOverY"));
                // After the game ends, movement and Tab change nothing.
                Key(Keys.Up);
                Key(Keys.Tab);
                Assert.Equal(new Point(7, bottom ? 10 : 5), Ui.Field(Tank(0), "Pos"));
                Assert.Equal(0, Ui.Field(frm, "ATankInd"));
            }
        }

        [Fact]
        public void TabAsksWhileActionsAreLeftAndSkipsDeadTanks()
        {
            string asked = null;
            // The timer replies No to the next message box and captures its text.
            Ui.Answer(DialogResult.No, t => asked = t);
            Key(Keys.Tab);
            Assert.Equal("У игрока еще не закончены действия, перейти к другому?", asked);
            Assert.Equal(0, Ui.Field(frm, "ATankInd"));

            Ui.Set(Tank(1), "Hits", 0);
            Ui.Answer(DialogResult.Yes);
            Key(Keys.Tab);
            // Tank 1 is dead, so the turn skips from 0 to 2.
            Assert.Equal(2, Ui.Field(frm, "ATankInd"));
            Assert.Equal(4, Ui.Field(frm, "ActionPoints")); // a heavy tank
            Assert.Equal(3, Ui.Field(frm, "Shots"));

            // with nothing left the turn passes without asking, and wraps past the last tank
            Ui.Set(frm, "ATankInd", 7);
            Ui.Set(frm, "ActionPoints", 0);
            Ui.Set(frm, "Shots", 0);
            Key(Keys.Tab);
            Assert.Equal(0, Ui.Field(frm, "ATankInd"));
        }

        [Fact]
        public void NewGameRestoresTanksAndMap()
        {
            // Tank 0 faces up, so this moves it to (0, 13); the new game must put it back.
            Key(Keys.Up);
            Ui.Set(Tank(4), "Hits", 0);
            SetCell(0, 7, "Empty");
            Ui.Call(frm, "tBtnNew_Click", null, EventArgs.Empty);
            Assert.Equal(new Point(0, 14), Ui.Field(Tank(0), "Pos"));
            Assert.Equal(5, Ui.Field(Tank(4), "Hits"));
            Assert.Equal("Brick", Cell(0, 7));
            Assert.Equal(7, Ui.Field(frm, "ActionPoints"));
        }
    }
}
