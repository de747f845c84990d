/*
 * Two quality levels numbered by declaration order: Mobile is 0, Standard 1.
 */
namespace AmplifyColor
{
    public enum Quality
    {
        Mobile,
        Standard,
    }
}
