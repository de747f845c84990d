/*
 * Three update timings numbered by order: Update 0, LateUpdate 1 and FixedUpdate 2.
 */
namespace FluffyUnderware.Curvy
{
    public enum CurvyUpdateMethod
    {
        Update,
        LateUpdate,
        FixedUpdate,
    }
}
