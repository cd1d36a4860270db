/// <summary>
/// The same pulse as bubbleEffect, faster.
/// </summary>
public class BubbleFast : bubbleEffect
{
	public BubbleFast()
	{
		speed = 12f;
	}
}
