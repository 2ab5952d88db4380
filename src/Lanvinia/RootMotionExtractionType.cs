namespace Lanvinia
{
public enum RootMotionExtractionType
{
}

public enum RootMotionRotExtractionType
{
	Y
}
}
