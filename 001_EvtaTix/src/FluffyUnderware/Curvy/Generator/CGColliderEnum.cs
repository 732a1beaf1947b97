/*
 * Kind of collider to create: none, mesh, box or sphere.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public enum CGColliderEnum { None, Mesh, Box, Sphere }
}
