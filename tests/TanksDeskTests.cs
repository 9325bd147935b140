using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class TanksDeskTests
    {
        static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void StartShowsMapTanksAndFlags()
        {
            using (TanksDesk.Form1 frm = new TanksDesk.Form1())
            {
                Array fld = (Array)Get(frm, "fld");
                // Save.txt: row 7 starts with three bricks, a wall stands at (4, 7).
                Assert.Equal("Brick", fld.GetValue(0, 7).ToString());
                Assert.Equal("Wall", fld.GetValue(4, 7).ToString());
                Assert.Equal("Empty", fld.GetValue(3, 7).ToString());
                Assert.Equal(8, ((IList)Get(frm, "Tanks")).Count);
                Assert.Equal(new Point(7, 14), Get(frm, "Flag1"));
                Assert.Equal(new Point(7, 0), Get(frm, "Flag2"));
                Assert.Equal(0, Get(frm, "ATankInd"));
                Assert.Equal(7, Get(frm, "ActionPoints"));
            }
        }
    }
}
