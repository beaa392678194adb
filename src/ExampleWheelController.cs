using UnityEngine;

/// <summary>
/// An example script on how to use the PostProcessing Motion Blur
/// </summary>
public class ExampleWheelController : MonoBehaviour
{
    /// <summary>
    /// Acceleration to "drive" the wheel.
    /// </summary>
    public float acceleration;
    
    /// <summary>
    /// The renderer which has the motion blur material attached to it.
    /// </summary>
    public Renderer motionVectorRenderer;
    Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Raised far above the default cap so the wheel can spin fast enough to show blur.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        // Spins the wheels 
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        }
        
        // Sets the _MotionAmount for the wheel.
        var speed = -m_Rigidbody.angularVelocity.x / 100.0f;
        
        if (motionVectorRenderer)
        {
            // Spin around x is negated, scaled by 1/100 and clamped to ±0.25. So -25 rad/s gives
            // 0.25, and anything faster saturates. Renderer.material works on this renderer's own
            // material instance.
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(speed, -0.25f, 0.25f));
        }
    }

    static class Uniforms
    {
        /// <summary>
        /// The ID is resolved once instead of hashing the name every frame.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

}
