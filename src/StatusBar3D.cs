/*
 * Floating status bar with a nickname, a health fill and an optional icon. StartLoad must run
 * first to cache the transforms. LateUpdate then cancels the parent's yaw every frame, and
 * FrameUpdate spins the icon set up by RotateIcon when its owner calls it.
 */
using UnityEngine;

public class StatusBar3D : MonoBehaviour, IStatusBar3D
{
    private Transform _parent;
    private Transform _transform;
    public SpriteRenderer Icon;
    public Transform TransformIcon;
    public TextMesh NickName;
    public FillSpriteRenderer HealthBarFill;

    private bool _isRotate;
    private int _rotationAxis;
    private float _rotationStaticX = -1;
    private float _rotationStaticY = -1;
    private float _rotationStaticZ = -1;
    private float _rotationSpeed = 0.5f;

    public void StartLoad()
    {
        _parent = transform.parent;
        _transform = transform;
        TransformIcon = Icon.transform;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    void LateUpdate()
    {
        // Setting the local yaw to the negative of the parent's local yaw undoes it. A parent at
        // 90 degrees gives this bar -90, so its heading stays the same.
        _transform.localEulerAngles = new Vector3(_transform.localEulerAngles.x, -1 * _parent.localEulerAngles.y,_transform.localEulerAngles.z);
    }

    public void UpdateHealth(float health, float maxHealth)
    {
        HealthBarFill.Fill(health / maxHealth);
    }

    public void UpdateNickName(string newName)
    {
        NickName.text = newName;
    }

    public void ShowIcon(Sprite sprite = null)
    {
        if(sprite != null)
        {
            Icon.sprite = sprite;
        }
        Icon.gameObject.SetActive(true);
    }

    public void HideIcon()
    {
        Icon.gameObject.SetActive(false);
    }

    public void FrameUpdate()
    {
        if (_isRotate)
        {
            // A value of -1 means follow the icon's current angle, and any other value pins that
            // axis. A static angle of exactly -1 therefore cannot be pinned.
            float x = _rotationStaticX != -1 ? _rotationStaticX : TransformIcon.localEulerAngles.x;
            float y = _rotationStaticY != -1 ? _rotationStaticY : TransformIcon.localEulerAngles.y;
            float z = _rotationStaticZ != -1 ? _rotationStaticZ : TransformIcon.localEulerAngles.z;

            // Each call adds the speed once, so rotation is per call, not per second: 2.5 degrees
            // at 60 calls a second is 150 degrees a second.
            switch (_rotationAxis)
            {
                case 0:
                    TransformIcon.localEulerAngles = new Vector3(x + _rotationSpeed, y, z);
                    break;

                case 1:
                    TransformIcon.localEulerAngles = new Vector3(x, y + _rotationSpeed, z);
                    break;

                case 2:
                    TransformIcon.localEulerAngles = new Vector3(x, y, z + _rotationSpeed);
                    break;
            }
        }
    }

    public void RotateIcon(int axis, float staticX = -1, float staticY = -1, float staticZ = -1,float rotationSpeed = 2.5f)
    {
        // Out-of-range axes fall back to 1, the y axis.
        if(axis <0 || axis > 2)
        {
            axis = 1;
        }

        _isRotate = true;
        _rotationAxis = axis;
        _rotationStaticX = staticX;
        _rotationStaticY = staticY;
        _rotationStaticZ = staticZ;
        _rotationSpeed = rotationSpeed;
    }

    public void StopRotateIcon()
    {
        _isRotate = false;
        _rotationStaticX = -1;
        _rotationStaticY = -1;
        _rotationStaticZ = -1;
        // Stopping also snaps the icon back to zero rotation.
        TransformIcon.localEulerAngles = Vector3.zero;
    }
}
