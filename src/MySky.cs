/*
 * Scrolls the shared material's main texture offset along X, Y or both, at xSpeed and ySpeed per
 * second of real time, so Time.timeScale does not affect it. The material is shared, so every
 * renderer using it scrolls too.
 */
using UnityEngine;

public class MySky : MonoBehaviour
{
    private Material materail;
    private float preRealTime;
    public UVDirection uvDirection;
    public float xSpeed;
    public float ySpeed;

    private void OnEnable()
    {
        // Restarting the clock here keeps time spent disabled from arriving as one big jump.
        this.preRealTime = Time.realtimeSinceStartup;
    }

    private void Start()
    {
        // Cached once; Update needs Start to have run.
        this.materail = base.renderer.sharedMaterial;
    }

    private void Update()
    {
        float offsetX;
        float elapsed = Time.realtimeSinceStartup - this.preRealTime;
        this.preRealTime = Time.realtimeSinceStartup;
        switch (this.uvDirection)
        {
            case UVDirection.X:
                offsetX = this.materail.mainTextureOffset.x + (this.xSpeed * elapsed);
                // Wraps once per frame, so 1.25 becomes 0.25; values inside ±1 are kept as they
                // are.
                if (offsetX > 1f)
                {
                    offsetX--;
                }
                else if (offsetX < -1f)
                {
                    offsetX++;
                }
                break;

            case UVDirection.Y:
                {
                    float y = this.materail.mainTextureOffset.y + (this.ySpeed * elapsed);
                    if (y > 1f)
                    {
                        y--;
                    }
                    else if (y < -1f)
                    {
                        y++;
                    }
                    this.materail.mainTextureOffset = new Vector2(this.materail.mainTextureOffset.x, y);
                    return;
                }
            case UVDirection.XY:
                {
                    offsetX = this.materail.mainTextureOffset.x + (this.xSpeed * elapsed);
                    if (offsetX > 1f)
                    {
                        offsetX--;
                    }
                    else if (offsetX < -1f)
                    {
                        offsetX++;
                    }
                    float offsetY = this.materail.mainTextureOffset.y + (this.ySpeed * elapsed);
                    if (offsetY > 1f)
                    {
                        offsetY--;
                    }
                    else if (offsetY < -1f)
                    {
                        offsetY++;
                    }
                    this.materail.mainTextureOffset = new Vector2(offsetX, offsetY);
                    return;
                }
            default:
                return;
        }
        // Only the X case reaches here; Y and XY write and return themselves.
        this.materail.mainTextureOffset = new Vector2(offsetX, this.materail.mainTextureOffset.y);
    }
}
