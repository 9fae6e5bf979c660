/*
 * Shows a currency sprite popup 4.5 units above a given position, choosing the sprite by the
 * currency's enum value, or hides it.
 */
using UnityEngine;

public class PopupVisualCurrency : MonoBehaviour {

    private GameObject _object;
    private SpriteRenderer _sprite;

    public Sprite[] CurrencySprite;

    private void Start()
    {
        _object = gameObject;
        _sprite = _object.transform.FindComponentInChildWithTag<SpriteRenderer>("VisualCurrencySprite");
    }

    public void Show(bool status, Currency.eCurrency currency, Vector3 position)
    {
        if (status)
        {
            _object.transform.localPosition = new Vector3(position.x + 0, position.y + 4.5F, position.z + 0);
            // CurrencySprite must follow the enum order, and Start must have run to cache the
            // renderer.
            _sprite.sprite = CurrencySprite[(int)currency];
            _object.SetActive(false);
            _object.SetActive(true);
        }
        else
        {
            _object.SetActive(false);
        }
    }
}
