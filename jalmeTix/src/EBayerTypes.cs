/*
 * Names four colour orders with values 1 to 4, declared in a different order from their numbers.
 */
namespace jalmeTix
{
	public enum EBayerTypes
	{
		BlueGreen = 2,
		GreenBlue = 1,
		GreenRed = 4,
		RedGreen = 3
	}
}
