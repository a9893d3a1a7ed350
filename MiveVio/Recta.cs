/*
 * Models the straight line through two integer points as a slope and intercept scaled by
 * PRECISION, so y and x take and return coordinates in that scaled space.
 */
namespace MiveVio
{
	public class Recta
    {
		private const int PRECISION = 100;
		private double dx0;
		private double dy0;
		private double dx1;
		private double dy1;
		private double m;
		private double b;
		private int dist_x;
		private int dist_y;

		public Recta(int x0, int y0, int x1, int y1)
		{
			x0 *= PRECISION;
			y0 *= PRECISION;
			x1 *= PRECISION;
			y1 *= PRECISION;
			dist_x = x1 - x0;
			dist_y = y1 - y0;
			dx0 = x0;
			dy0 = y0;
			dx1 = x1;
			dy1 = y1;
			// Example: (0,0) to (2,1) becomes (0,0) to (200,100), giving m 0.5 and b 0, so y(200)
			// returns 100.
			m = (double)dist_y / dist_x;
			b = dy0 - m * dx0;
		}

		public double y(double x)
		{
			return m * x + b;
		}

		public double x(double y)
		{
			return (y - b) / m;
		}
	}
}
