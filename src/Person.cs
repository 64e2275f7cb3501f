/*
 * Holds one player's zero-based Map row and column, plus two server-sent values.
 */
namespace M63 {
	class Person {
		public int X;
		public int Y;
		public int Value;
		public int TotalValue;
		public Person(int x, int y, int value, int totalValue) {
			this.X = x;
			this.Y = y;
			this.Value = value;
			this.TotalValue = totalValue;
		}
	}
}
