/*
 * Holds a settable X and Y pair with a parameterless constructor.
 */
namespace M63 {
	class Pos {
		public int X { get; set; }
		public int Y { get; set; }

		public Pos() { }
	}
}
