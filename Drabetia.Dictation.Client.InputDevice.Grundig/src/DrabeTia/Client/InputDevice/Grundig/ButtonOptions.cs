/*
 * Button kinds that raw device status codes are mapped onto; None stands for an unrecognized code.
 */
namespace DrabeTia.Client.InputDevice.Grundig
{
	public enum ButtonOptions
	{
		None = 0,
		Play = 1,
		Stop = 2,
		Rewind = 3,
		Forward = 4,
		Record = 5,
		Index = 6,
		Insert = 7,
		F1 = 8,
		F2 = 9,
		F3 = 10,
		IndexInfo = 11,
		BOF = 12,
		EOF = 13
	}
}
