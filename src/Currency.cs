public static class Currency
{
    // The order is the sprite order of PopupVisualCurrency.CurrencySprite.
    public enum eCurrency { DNA }
}
