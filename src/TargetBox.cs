/*
 * Maps a 5x5 grid on a width-by-height rectangle, centred on this transform, to world space and
 * back. Index 0 sits at the left or bottom edge and index 4 at the right or top, each step a
 * quarter of the size. GetHorizontalPos and GetVerticalPos invert this into a clamped 0..4 float.
 * The runtime methods use the transform cached in Awake, so Awake must run first.
 */
using UnityEngine;

public class TargetBox : MonoBehaviour
{
    public float height;
    private Transform cachedTransform;
    public float width;

    private void Awake()
    {
        this.cachedTransform = base.transform;
    }

    /// <summary>
    /// With width 2 and index x 3, local x is -1 + 6/4 = 0.5. MultiplyVector applies rotation and
    /// scale but not translation, so the position is added afterwards.
    /// </summary>
    public Vector3 CalculateTargetWorldPoint(int targetIndexX, int targetIndexY)
    {
        return (this.cachedTransform.localToWorldMatrix.MultiplyVector(new Vector3(((-this.width / 2f) + ((this.width * targetIndexX) / 4f)), ((-this.height / 2f) + ((this.height * targetIndexY) / 4f)), 0f)) + this.cachedTransform.position);
    }

    /// <summary>
    /// Fractional indices land between grid points; for example, 2.5 falls midway between columns 2
    /// and 3.
    /// </summary>
    public Vector3 CalculateTargetWorldPoint(float targetIndexX, float targetIndexY)
    {
        return (this.cachedTransform.localToWorldMatrix.MultiplyVector(new Vector3(((-this.width / 2f) + ((this.width * targetIndexX) / 4f)), ((-this.height / 2f) + ((this.height * targetIndexY) / 4f)), 0f)) + this.cachedTransform.position);
    }

    public float GetHorizontalPos(Vector3 worldPos)
    {
        // Local x is scaled by 4/width, clamped to -2..2, then shifted to 0..4, the inverse of
        // CalculateTargetWorldPoint. With width 2 and local x 0.5, that is 1 + 2 = 3.
        return (Mathf.Clamp(((this.WorldToLocal(worldPos).x * 4f) / this.width), -2f, 2f) + 2f);
    }

    /// <summary>
    /// Points outside the box clamp to 0 or 4 instead of running past the grid.
    /// </summary>
    public float GetVerticalPos(Vector3 worldPos)
    {
        return (Mathf.Clamp(((this.WorldToLocal(worldPos).y * 4f) / this.height), -2f, 2f) + 2f);
    }

    private void OnDrawGizmos()
    {
        // Setting the matrix lets the cube and spheres be given in local coordinates, so they
        // follow the transform's rotation and scale.
        Gizmos.matrix = base.transform.localToWorldMatrix;
        Gizmos.DrawWireCube(Vector3.zero, new Vector3(this.width, this.height, 0f));
        // Both loops run 0 through 4, giving five points per axis to match the index range.
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawSphere(new Vector3(((-this.width / 2f) + ((this.width * i) / 4f)), ((-this.height / 2f) + ((this.height * j) / 4f)), 0f), 0.03f);
            }
        }
    }

    public Vector3 WorldToLocal(Vector3 worldPos)
    {
        return this.cachedTransform.InverseTransformPoint(worldPos);
    }
}
