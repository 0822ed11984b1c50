/// <summary>
/// Rigidbody serialization choices: velocity only, angular velocity only, or both.
/// </summary>
public enum OnSerializeRigidBody
{
    OnlyVelocity = 0,
    OnlyAngularVelocity = 1,
    All = 2
}
