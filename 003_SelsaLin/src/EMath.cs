using System;
using System.Drawing;

namespace SelsaLin
{
    /// <summary>
    /// Статический класс с методами для решения задач геометрии и тригонометрии
    /// </summary>
    public class EMath
    {
        #region СТАТИЧЕСКИЕ МЕТОДЫ

        /// <summary>
        /// Фнукция синус с градусами
        /// </summary>
        /// <param name="x">Градусы</param>
        /// <returns></returns>
        public static double Sin(double x)
        {
            // Degrees are converted to radians; Sin(30) is 0.5 up to rounding.
            return Math.Sin((Double)x / 180 * Math.PI);
        }

        /// <summary>
        /// Фнукция косинус с градусами
        /// </summary>
        /// <param name="x">Градусы</param>
        /// <returns></returns>
        public static double Cos(double x)
        {
            return Math.Cos((Double)x / 180 * Math.PI);
        }

        /// <summary>
        /// Фнукция тангенс с градусами
        /// </summary>
        /// <param name="x">Градусы</param>
        /// <returns></returns>
        public static double Tan(double x)
        {
            return Math.Tan((Double)x / 180 * Math.PI);
        }

        /// <summary>
        /// Фнукция арксинус с градусами
        /// </summary>
        /// <param name="x">Значение</param>
        /// <returns></returns>
        public static double ASin(double x)
        {
            // Returns degrees: -90..90 for ASin and ATan, 0..180 for ACos. Arguments outside -1..1
            // give NaN for ASin and ACos.
            return Math.Asin(x) * 180 / Math.PI;
        }

        /// <summary>
        /// Фнукция арккосинус с градусами
        /// </summary>
        /// <param name="x">Значение</param>
        /// <returns></returns>
        public static double ACos(double x)
        {
            return Math.Acos(x) * 180 / Math.PI;
        }

        /// <summary>
        /// Фнукция арктангенс с градусами
        /// </summary>
        /// <param name="x">Значение</param>
        /// <returns></returns>
        public static double ATan(double x)
        {
            return Math.Atan(x) * 180 / Math.PI;
        }

        /// <summary>
        /// Расчет арксинуса в пределах 360 градуосв
        /// </summary>
        /// <param name="x">Значения арксинуса</param>
        /// <param name="right">Куда смотрит вектор - право? фалсе - лево</param>
        /// <param name="up">Куда ссмотрит вектор - вверх? фалсе - вниз</param>
        /// <returns></returns>
        public static double ASin360(double x, bool right, bool up)
        {
            // Example: x = -0.5 gives r = -30, so left gives 210, right and up 330, right and down
            // -30. For x = 0.5 the same cases give 150, 390 and 30.
            double r = Math.Asin(x) * 180 / Math.PI;
            if (!right) return 180 - (r);
            if (up) return 360 + r;
            else return r;
        }
        /// <summary>
        /// Расчет арккоссинуса в пределах 360 градусов
        /// </summary>
        /// <param name="x">Значение арккосинуса</param>
        /// <param name="up">Направлен ли вектор вверх? фалсе - вниз</param>
        /// <returns></returns>
        public static double ACos360(double x, bool up)
        {
            // Acos gives 0..180, and "up" mirrors it into 180..360. Example: x = 0.5 gives 60, or
            // 300 when up.
            double r = Math.Acos(x) * 180 / Math.PI;
            if (up) r = 360 - r;
            return r;
        }

        /// <summary>
        /// Вычисление гипотенузы прямоугольного треугольника
        /// </summary>
        /// <param name="Katet1">Длина первого катета</param>
        /// <param name="Katet2">Длина второго катета</param>
        /// <returns></returns>
        public static double Hyp(double Katet1, double Katet2)
        {
            // Example: Hyp(3,4) = 5.
            return Math.Sqrt(Math.Pow(Katet1, 2) + Math.Pow(Katet2, 2));
        }

        /// <summary>
        /// Вычисления одного катета прямоугольного треугольника
        /// </summary>
        /// <param name="Hypotenuse">Длина гипотенузы</param>
        /// <param name="Katet">Длина второго катета</param>
        /// <returns></returns>
        public static double Ktt(double Hypotenuse, double Katet)
        {
            // If Katet exceeds Hypotenuse the value under the root is negative and the result is
            // NaN. Example: Ktt(5,3) = 4.
            return Math.Sqrt(Math.Pow(Hypotenuse, 2) - Math.Pow(Katet, 2));
        }

        /// <summary>
        /// Вычисления угла прямоугольного треугольника,лежащего между гипотенузой и катетом
        /// </summary>
        /// <param name="hip">Длина гипотенузы</param>
        /// <param name="protKat">Длина протвоположного катета</param>
        /// <returns></returns>
        public static double UgolProt(double hip, double protKat)
        {
            return ASin(protKat / hip);
        }

        /// <summary>
        /// Вычисления угла прямоугольного треугольника,лежащего между гипотенузой и катетом
        /// </summary>
        /// <param name="hip">Длина гипотенузы</param>
        /// <param name="prilKat">Длина прилежащего катета</param>
        /// <returns></returns>
        public static double UgolPril(double hip, double prilKat)
        {
            return ACos(prilKat / hip);
        }

        /// <summary>
        /// Вычическления угла прямоугольного треугольника,лежащего между двух катетов
        /// </summary>
        /// <param name="prilKat">Длина прилежащего катета</param>
        /// <param name="protKat">Длина протвоположного катета</param>
        /// <returns></returns>
        public static double UgolKtt(double prilKat, double protKat)
        {
            // A zero prilKat divides to infinity and gives ±90; both zero give NaN.
            return ATan(protKat / prilKat);
        }

        /// <summary>
        /// Получение угла между отрезками в зависимости от точек
        /// </summary>
        /// <param name="p1">Точка 1</param>
        /// <param name="p2">Точка 2</param>
        /// <returns></returns>
        public static double GetAngle(Point p1, Point p2)
        {
            // Point coordinates are int; passing them to the double overload makes the slope
            // division floating-point.
            return GetAngle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Получение угла между отрезками в зависимости от точек
        /// </summary>
        /// <param name="x1">Х координата точки 1</param>
        /// <param name="y1">Y координата точки 1</param>
        /// <param name="x2">Х координата точки 2</param>
        /// <param name="y2">Y координата точки 2</param>
        /// <returns></returns>
        public static double GetAngle(double x1, double y1, double x2, double y2)
        {
            // Horizontal and vertical cases return before the division below, which would divide
            // by zero when x2 == x1. Coincident points give 0.
            if (y2 == y1)
            {
                if (x2 >= x1) return 0;
                else return 180;
            }
            if (x2 == x1)
            {
                if (y2 >= y1) return 90;
                else return 270;
            }

            // ATan gives -90..90 and cannot tell opposite directions apart, so the signs shift the
            // result into 0..360, with 0 along +X and 90 along +Y. Example: (0,0)→(-1,1): ATan(-1)
            // = -45, plus 180 gives 135. (0,0)→(1,-1): -45 → 135 → 315.
            double e = ATan((y2 - y1) / (x2 - x1));
            if (e < 0) e += 180;
            if (y2 < y1) e += 180;
            return e;
        }

        /// <summary>
        /// Вычисление длины линии между двумя точками
        /// </summary>
        /// <param name="p1">Точка 1</param>
        /// <param name="p2">Точка 2</param>
        /// <returns></returns>
        public static double GetLen(Point p1, Point p2)
        {
            return Hyp(p1.X - p2.X, p1.Y - p2.Y);
        }

        /// <summary>
        /// Нахождение координат третей точки которая удалена от точки p1 на длину Len под углом angle
        /// </summary>
        /// <param name="p1">Точка 1 - опорная</param>
        /// <param name="Len">Длина расстояние от точки p1 до точки p2</param>
        /// <param name="angle">Угол для поиска точки 3</param>
        /// <returns></returns>
        public static Point GetPoint(Point p1, double Len, double angle)
        {
            // Uses the GetAngle convention, and the cast truncates toward zero rather than
            // rounding. Example: p1 (10,10), Len 10, angle 60 gives (15,18), since 18.66 is
            // truncated.
            return new Point((int)(p1.X + Len * EMath.Cos(angle)), (int)(p1.Y + Len * EMath.Sin(angle)));
        }

        /// <summary>
        /// Тип для загрузки результатов просчета углов треугольника
        /// </summary>
        public struct aT
        {
            /// <summary>
            /// Угол напротив стороны a
            /// </summary>
            public double a;
            /// <summary>
            /// Угол напротив стороны b
            /// </summary>
            public double b;
            /// <summary>
            /// Угол напротив стороны с
            /// </summary>
            public double c;
        }
        /// <summary>
        /// Расчет углов треугольника зная координаты точек треугольника
        /// </summary>
        /// <param name="A">Точка A треугольника</param>
        /// <param name="B">Точка B треугольника</param>
        /// <param name="C">Точка C треугольника</param>
        /// <returns></returns>
        public static aT AnglesTriangle(Point A, Point B, Point C)
        {
            // a, b and c are the sides opposite A, B and C: a = |BC|, b = |AC|, c = |AB|.
            double x = Math.Abs(B.X - C.X);
            double y = Math.Abs(B.Y - C.Y);
            double a = EMath.Hyp(x, y);
            x = Math.Abs(A.X - C.X);
            y = Math.Abs(A.Y - C.Y);
            double b = EMath.Hyp(x, y);
            x = Math.Abs(A.X - B.X);
            y = Math.Abs(A.Y - B.Y);
            double c = EMath.Hyp(x, y);
            aT r = new aT();
            // The first argument is the side opposite the wanted angle; the other two may come in
            // either order.
            r.a = AnglesTriangleA(a, b, c);
            r.b = AnglesTriangleA(b, a, c);
            r.c = AnglesTriangleA(c, a, b);
            return r;
        }

        /// <summary>
        /// Расчет угла трегольника напротив стороны a при известных сторонах трегольника
        /// </summary>
        /// <param name="a">Длина стороны а</param>
        /// <param name="b">Длина стороны b</param>
        /// <param name="c">Длина стороны с</param>
        /// <returns></returns>
        private static double AnglesTriangleA(double a, double b, double c)
        {
            // Law of cosines, result in degrees. Example: a = 5, b = 3, c = 4 give (9 + 16 - 25) /
            // 24 = 0, so 90. If b or c is zero the division yields NaN.
            return EMath.ACos((b * b + c * c - a * a) / (2 * b * c));
        }

        /// <summary>
        /// Расчет угла трегольника напротив стороны a при известных координатах треугольника
        /// </summary>
        /// <param name="A">Точка A треугольника</param>
        /// <param name="B">Точка B треугольника</param>
        /// <param name="C">Точка C треугольника</param>
        /// <returns></returns>
        private static double AnglesTriangleA(Point A, Point B, Point C)
        {
            double x = Math.Abs(B.X - C.X);
            double y = Math.Abs(B.Y - C.Y);
            double a = EMath.Hyp(x, y);
            x = Math.Abs(A.X - C.X);
            y = Math.Abs(A.Y - C.Y);
            double b = EMath.Hyp(x, y);
            x = Math.Abs(A.X - B.X);
            y = Math.Abs(A.Y - B.Y);
            double c = EMath.Hyp(x, y);
            return AnglesTriangleA(a, b, c);
        }

        /// <summary>
        /// Пересчет координат при изменении угла системы координат
        /// </summary>
        /// <param name="ZeroPoint">Точка нуля новой системы координат</param>
        /// <param name="shift">Новая точка которая была в старой системы координат</param>
        /// <param name="angle">Угол поворота точки</param>
        /// <returns></returns>
        public static Point OtnCoord(Point ZeroPoint, Point shift, double angle)
        {
            Point P = new Point();
            // The four right angles use exact integer swaps, avoiding the truncation of the
            // general path. Angle 90 maps shift (x, y) to (-y, x), the same turn direction as
            // GetAngle. Other values such as 360 or -90 go through the trigonometric path.
            if (angle == 0)
            {
                P.X = ZeroPoint.X + shift.X;
                P.Y = ZeroPoint.Y + shift.Y;
                return P;
            }
            if (angle == 90)
            {
                P.X = ZeroPoint.X - shift.Y;
                P.Y = ZeroPoint.Y + shift.X;
                return P;
            }
            if (angle == 180)
            {
                P.X = ZeroPoint.X - shift.X;
                P.Y = ZeroPoint.Y - shift.Y;
                return P;
            }
            if (angle == 270)
            {
                P.X = ZeroPoint.X + shift.Y;
                P.Y = ZeroPoint.Y - shift.X;
                return P;
            }
            // len and the shift's own polar angle use the GetAngle convention. Y > 0, or a point
            // on the negative X axis, takes 0..180 from ACos; Y < 0 takes 180..360 from ACos360. A
            // shift on the positive X axis adds nothing. A zero shift returns ZeroPoint without
            // evaluating ACos.
            double len = Hyp(shift.X, shift.Y);
            double angle2 = angle;
            if (shift.Y > 0 || shift.Y == 0 && shift.X < 0) angle2 += ACos(shift.X / len);
            if (shift.Y < 0) angle2 += ACos360(shift.X / len, true);
            // Example: ZeroPoint (0,0), shift (10,0), angle 45 gives (7,7), since 7.07 is
            // truncated.
            P.X = (int)(ZeroPoint.X + len * Cos(angle2));
            P.Y = (int)(ZeroPoint.Y + len * Sin(angle2));
            return P;
        }

        /// <summary>
        /// Проверка нахождения точки в прямоугольнике \tested
        /// </summary>
        /// <param name="r">Прямоугольник</param>
        /// <param name="p">Точка</param>
        /// <returns></returns>
        public static bool InRect(Rectangle r, Point p) // Проверяем : Х смотрит вправо или влево / Y смотрит вниз или вверх
        {
            // The first test is for a rectangle with positive size: Left and Top inclusive, Right
            // and Bottom exclusive. The second is for negative Width and Height, where Right <
            // Left and Bottom < Top, and the inclusive edges swap. A rectangle negative in only
            // one axis matches neither.
            if (p.Y >= r.Top & p.Y < r.Bottom & p.X >= r.Left & p.X < r.Right) return true;
            if (p.Y <  r.Top & p.Y >= r.Bottom & p.X < r.Left & p.X >= r.Right) return true;
            return false;
        }

        /// <summary>
        /// Проверка нахождения линии в прямоугольнике \tested
        /// </summary>
        /// <param name="r">Прямоугольник</param>
        /// <param name="L">Линия</param>
        /// <returns></returns>
        public static bool LineInRect(Rectangle r, Rectangle L)
        {
            // L encodes a segment from (X, Y) to (Right, Bottom), so its Width and Height are
            // signed deltas. A segment that passes through r with no endpoint inside must cross
            // one of r's diagonals, so the two diagonal checks cover that case.
            Point L1P1 = new Point(L.X, L.Y);
            Point L1P2 = new Point(L.Right, L.Bottom);
            if (InRect(r, L1P1)) return true;
            if (InRect(r, L1P2)) return true;
            // CrossingLines reads r the same way, as its diagonal from (X, Y) to (Right, Bottom).
            if (CrossingLines(r, L)) return true;

            Point rU = new Point(r.Right, r.Y); //лево низ - право верх
            Point rD = new Point(r.X, r.Bottom);
            if (CrossingLines(L1P1, L1P2, rU, rD)) return true;
            return false;
        }

        /// <summary>
        /// Проверка нахождения линии в прямоугольнике \tested
        /// </summary>
        /// <param name="r">Прямоугольник</param>
        /// <param name="p1">Линия1 - Точка 1</param>
        /// <param name="p2">Линия2 - Точка 2</param>
        /// <returns></returns>
        public static bool LineInRect(Rectangle r, Point p1, Point p2)
        {
            if (InRect(r, p1)) return true;
            if (InRect(r, p2)) return true;

            // Same tests as the Rectangle overload: endpoints first, then both diagonals of r.
            Point r1 = new Point(r.X, r.Y);
            Point r2 = new Point(r.Right, r.Bottom);
            if (CrossingLines(p1, p2, r1, r2)) return true;

            r1.X = r.Right;
            r1.Y = r.Y;
            r2.X = r.X;
            r2.Y = r.Bottom;
            if (CrossingLines(p1, p2, r1, r2)) return true;
            return false;
        }

        /// <summary>
        /// Проверка пересечения линий которые задают прямоугольники - одному СТОРОНА! \tested
        /// </summary>
        /// <param name="L1">Прямоугольник 1 - линия 1</param>
        /// <param name="L2">Прямоугольник 2 - линия 2</param>
        /// <returns></returns>
        public static bool CrossingLines(Rectangle L1, Rectangle L2)
        {
            if (EqalLine(L1, L2)) return true;
            Point A = new Point(L1.X, L1.Y);
            Point B = new Point(L1.Right, L1.Bottom);
            Point C = new Point(L2.X, L2.Y);
            Point D = new Point(L2.Right, L2.Bottom);

            // s is the cross product of the two directions. Zero means parallel or zero-length,
            // and then only the endpoint test above can report a hit.
            double s = (B.X - A.X) * (D.Y - C.Y) - (B.Y - A.Y) * (D.X - C.X);
            if (s == 0) return false;
            double anc = (A.Y - C.Y) * (D.X - C.X) - (A.X - C.X) * (D.Y - C.Y);
            double tnc = (A.Y - C.Y) * (B.X - A.X) - (A.X - C.X) * (B.Y - A.Y);
            // ANC and TNC are the crossing's positions along A→B and C→D. Both within 0..1, ends
            // included, means the segments meet. Example: A(0,0), B(2,2), C(0,2), D(2,0) give s =
            // -8 and anc = tnc = -4, so both are 0.5 and the crossing is at (1,1).
            double ANC = anc / s;
            double TNC = tnc / s;
            if (ANC >= 0 && ANC <= 1 && TNC >= 0 && TNC <= 1) return true;
            return false;
        }

        /// <summary>
        /// Same test as the Rectangle overload, with the endpoints given directly.
        /// </summary>
        public static bool CrossingLines(Point p1, Point p2, Point p3, Point p4)
        {
            if (EqalLine(p1, p2, p3, p4)) return true;
            double s = (p2.X - p1.X) * (p4.Y - p3.Y) - (p2.Y - p1.Y) * (p4.X - p3.X);
            if (s == 0) return false;
            double anc = (p1.Y - p3.Y) * (p4.X - p3.X) - (p1.X - p3.X) * (p4.Y - p3.Y);
            double tnc = (p1.Y - p3.Y) * (p2.X - p1.X) - (p1.X - p3.X) * (p2.Y - p1.Y);
            double ANC = anc / s;
            double TNC = tnc / s;
            if (ANC >= 0 && ANC <= 1 && TNC >= 0 && TNC <= 1) return true;
            return false;
        }

        /// <summary>
        /// Проверка пересечения линий которые задают прямоугольники - ОДНО ИЗ. \tested
        /// с учетом всех возможных случаев
        /// </summary>
        /// <param name="L1">Прямоугольник 1 - линия 1</param>
        /// <param name="L2">Прямоугольник 2 - линия 2</param>
        /// <returns></returns>
        public static bool CrossingLines1(Rectangle L1, Rectangle L2)
        {
            if (EqalLine(L1, L2)) return true;
            double x1 = L1.X;
            double x2 = L1.Right;
            double y1 = L1.Y;
            double y2 = L1.Bottom;
            
            double x3 = L2.X;
            double x4 = L2.Right;
            double y3 = L2.Y;
            double y4 = L2.Bottom;

            // Each segment becomes a line a·x + b·y + c = 0, and each z is the signed side of an
            // endpoint of the other segment. A product ≤ 0 means those endpoints lie on opposite
            // sides or on the line.
            double a1 = y2 - y1;
            double b1 = x1 - x2;
            double c1 = -a1 * x1 - b1 * y1;
            double a2 = y4 - y3;
            double b2 = x3 - x4;
            double c2 = -a2 * x3 - b2 * y3;

            double z11 = a1 * x3 + b1 * y3 + c1;
            double z12 = a1 * x4 + b1 * y4 + c1;

            double z21 = a2 * x1 + b2 * y1 + c2;
            double z22 = a2 * x2 + b2 * y2 + c2;

            // Collinear case: the doubled distance between midpoints is compared with the summed
            // lengths, so the segments must overlap by more than a point; sharing only an endpoint
            // gives equality and false here. Example: (0,0)-(2,0) and (1,0)-(3,0) give 4 < 16,
            // true.
            if (z11 == 0 && z12 == 0 && z21 == 0 && z22 == 0) // Lines are collinear
            {
                double len1 = Math.Sqrt(sqr(x1 - x2) + sqr(y1 - y2));
                double len2 = Math.Sqrt(sqr(x3 - x4) + sqr(y3 - y4));
                return sqr(x1 + x2 - (x3 + x4)) + sqr(y1 + y2 - (y3 + y4)) < sqr(len1 + len2);
            }
            else
                return z11 * z12 <= 0 && z21 * z22 <= 0;
        }

        /// <summary>
        /// Same as the Rectangle overload, with the endpoints given directly.
        /// </summary>
        public static bool CrossingLines1(Point p1, Point p2, Point p3, Point p4)
        {
            if (EqalLine(p1, p2, p3, p4)) return true;
            double x1 = p1.X;
            double x2 = p2.X;
            double y1 = p1.Y;
            double y2 = p2.Y;

            double x3 = p3.X;
            double x4 = p4.X;
            double y3 = p3.Y;
            double y4 = p4.Y;

            double a1 = y2 - y1;
            double b1 = x1 - x2;
            double c1 = -a1 * x1 - b1 * y1;
            double a2 = y4 - y3;
            double b2 = x3 - x4;
            double c2 = -a2 * x3 - b2 * y3;

            double z11 = a1 * x3 + b1 * y3 + c1;
            double z12 = a1 * x4 + b1 * y4 + c1;

            double z21 = a2 * x1 + b2 * y1 + c2;
            double z22 = a2 * x2 + b2 * y2 + c2;

            if (z11 == 0 && z12 == 0 && z21 == 0 && z22 == 0) 
            {
                double len1 = Math.Sqrt(sqr(x1 - x2) + sqr(y1 - y2));
                double len2 = Math.Sqrt(sqr(x3 - x4) + sqr(y3 - y4));
                return sqr(x1 + x2 - (x3 + x4)) + sqr(y1 + y2 - (y3 + y4)) < sqr(len1 + len2);
            }
            else
                return z11 * z12 <= 0 && z21 * z22 <= 0;
        }

        private static double sqr(double d)
        {
            return d * d;
        }

        /// <summary>
        /// Проверка одинаковости линий которые можно построить по прямоугольникам \tested
        /// </summary>
        /// <param name="Line1">Прямоугольник 1 - Линия 1</param>
        /// <param name="Line2">Прямоугольник 2 - Линия 2</param>
        /// <returns>Тру - если линии полностью лежат друг в друге</returns>
        private static bool EqalLine(Rectangle Line1, Rectangle Line2)
        {
            // Returns true as soon as any endpoint of one segment lies on the other, so touching
            // counts, not only full overlap.
            if (PointInLine(new Point(Line1.X, Line1.Y), Line2)) return true;
            if (PointInLine(new Point(Line1.Right, Line1.Bottom), Line2)) return true;

            if (PointInLine(new Point(Line2.X, Line2.Y), Line1)) return true;
            if (PointInLine(new Point(Line2.Right, Line2.Bottom), Line1)) return true;
            return false;
        }
        private static bool EqalLine(Point p1, Point p2, Point p3, Point p4)
        {
            if (PointInLine(p1, p3, p4)) return true;
            if (PointInLine(p2, p3, p4)) return true;
            if (PointInLine(p3, p1, p2)) return true;
            if (PointInLine(p4, p1, p2)) return true;
            return false;

        }

        /// <summary>
        /// Проверка на нахождение точки на отрезке отрезке \tested
        /// </summary>
        /// <param name="p">Точка p</param>
        /// <param name="Ln">Отрезок</param>
        /// <returns></returns>
        private static bool PointInLine(Point p, Rectangle Ln)
        {
            // The half-open Y range excludes horizontal segments and the endpoint with the larger
            // Y, and keeps the divisor below nonzero. Integer division truncates the X on the
            // segment: for (0,0)-(3,2) at Y = 1 the line is at 1.5, and X = 1 matches.
            if (((Ln.Y <= p.Y) && (Ln.Bottom > p.Y)) || ((Ln.Bottom <= p.Y) && (Ln.Y > p.Y)))
                if (p.X == (Ln.Right - Ln.X) * (p.Y - Ln.Y) / (Ln.Bottom - Ln.Y) + Ln.X) return true;
            return false;
        }

        private static bool PointInLine(Point p, Point p1, Point p2)
        {
            // Same range and truncation rules as the Rectangle overload.
            if (((p1.Y <= p.Y) && (p2.Y > p.Y)) || ((p2.Y <= p.Y) && (p1.Y > p.Y)))
                if (p.X == (p2.X - p1.X) * (p.Y - p1.Y) / (p2.Y - p1.Y) + p1.X) return true;
            return false;
        }

        /// <summary>
        /// Проверка на нахождение точки в многоугольнике без учета точки на границе \tested
        /// </summary>
        /// <param name="pts">Точки многоугольника</param>
        /// <param name="n">Количество угловых точек многоугольника</param>
        /// <param name="p">Точка для проверки нахождения</param>
        /// <returns>true - если точка в многоугольнике</returns>
        public static bool InPoly(Point[] pts, int n, Point p)
        {
            int i, j;
            bool c = false;
            // Even-odd ray test: each edge crossed by the ray from p toward +X flips c. j trails i
            // and starts at n - 1, so the closing edge from the last point to the first is
            // included. The half-open Y test counts a shared vertex once, skips horizontal edges
            // and keeps the divisor nonzero. The X division is integer. Only the first n points
            // are used, and n = 0 gives false.
            for (i = 0, j = n - 1; i < n; j = i++)
            {
                if (((pts[i].Y <= p.Y) && (pts[j].Y > p.Y)) || ((pts[j].Y <= p.Y) && (pts[i].Y > p.Y)))
                    if (p.X < (pts[j].X - pts[i].X) * (p.Y - pts[i].Y) / (pts[j].Y - pts[i].Y) + pts[i].X) c = !c;
            }
            return c;
        }

        /// <summary>
        /// Проверка на нахождение точки в многоугольнике без учета точки на границе \tested
        /// </summary>
        /// <param name="pts">Точки многоугольника</param>
        /// <param name="n">Количество угловых точек многоугольника</param>
        /// <param name="p">Точка для проверки нахождения</param>
        /// <returns>true - если точка в многоугольнике</returns>
        public static bool InPoly1(Point[] pts, int n, Point p)
        {
            int j;
            bool c = false;
            j = n - 1;
            for (int i = 0; i < n; i++)
            {
                // Same algorithm as InPoly, with j advanced at the end of the loop.
                if (((pts[i].Y <= p.Y) && (p.Y < pts[j].Y))
                    || ((pts[j].Y <= p.Y) && (p.Y < pts[i].Y)))
                    if (p.X < (pts[j].X - pts[i].X) * (p.Y - pts[i].Y) / (pts[j].Y - pts[i].Y) + pts[i].X)
                        c = !c;

                j = i;
            }
            return c;
        }

        /// <summary>
        /// Проверка на нахождение точки в многоугольнике без учета точки на границе \tested
        /// </summary>
        /// <param name="pts">Точки многоугольника</param>
        /// <param name="n">Количество угловых точек многоугольника</param>
        /// <param name="p">Точка для проверки нахождения</param>
        /// <returns>true - если точка в многоугольнике</returns>
        public static bool InPoly2(Point[] pts, int n, Point p)
        {
            bool result = false;
            int j = n - 1;
            for (int i = 0; i < n; i++)
            {
                // The Y range here is open at the lower end and closed at the upper, the reverse
                // of InPoly, and the edge X is computed in double. The test is positive when the
                // edge at p.Y lies right of p.
                if ((p.Y > pts[j].Y && p.Y <= pts[i].Y) || (p.Y <= pts[j].Y && p.Y > pts[i].Y))
                {
                    double vt = (pts[i].Y - pts[j].Y);
                    double vt2 = (pts[i].X - pts[j].X);
                    if (pts[i].X - p.X - (pts[i].Y - p.Y) * (vt2 / vt) > 0)
                        result = !result;
                }
                j = i;
            }
            return result;
        }
        
        /// <summary>
        /// Проверка на пересечение многоугольника с прямоугольником \tested
        /// </summary>
        /// <param name="p">Многоугольник</param>
        /// <param name="r">Прямоугольник</param>
        /// <returns></returns>
        public static bool PolyCrossRect1(Point[] p, Rectangle r)
        {
            // Corners inside the polygon catch a rectangle lying within it, and the edge checks
            // catch a polygon crossing the rectangle or lying inside it. InPoly ignores the
            // boundary when testing corners.
            if (InPoly(p, p.Length, new Point(r.X, r.Y))) return true; // Верхний левый угол
            if (InPoly(p, p.Length, new Point(r.Right, r.Y))) return true; // Верхний правый угол
            if (InPoly(p, p.Length, new Point(r.Right, r.Bottom))) return true; // Нижний правый угол
            if (InPoly(p, p.Length, new Point(r.X, r.Bottom))) return true; // Нижний левый угол

            int i;
            int j;
            i = p.Length;
            j = i - 1;
            // j trails it, so the closing edge from the last point back to the first is checked.
            for (int it = 0; it < i; it++)
            {
                if (LineInRect(r, p[j], p[it])) return true;
                j = it;
            }
            return false;
        }

        /// <summary>
        /// Проверка на пересечение многоугольника с прямоугольником \tested
        /// </summary>
        /// <param name="p">Многоугольник</param>
        /// <param name="r">Прямоугольник</param>
        /// <returns></returns>
        public static bool PolyCrossRect(Point[] p, Rectangle r)
        {
            // Only the corners are tested, so a polygon inside the rectangle, or crossing it
            // without covering a corner, gives false.
            if (InPoly(p, p.Length, new Point(r.X, r.Y))) return true; // Верхний левый угол
            if (InPoly(p, p.Length, new Point(r.Right, r.Y))) return true; // Верхний правый угол
            if (InPoly(p, p.Length, new Point(r.Right, r.Bottom))) return true; // Нижний правый угол
            if (InPoly(p, p.Length, new Point(r.X, r.Bottom))) return true; // Нижний левый угол
            return false;
        }

        #endregion
    }
}
