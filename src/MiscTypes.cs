/// <summary>
/// Standalone enums for spline clone grouping, stereo layouts and measuring units, all numbered
/// upward from 0.
/// </summary>
public enum SplinePathCloneBuilderMode
{
    CloneIndividual,
    CloneGroup,
}

public enum StereoState
{
    Interlace,
    ReversedInterlace,
    SideBySide,
    ReversedSideBySide,
    TopBottom,
    ReversedTopBottom,
    Anaglyph,
}

public enum UnitOfMeasure
{
    Metric,
    Imperial,
}

public enum Units
{
    Millimeter,
    Centimeter,
    Meter,
    Inch,
    Foot,
}
