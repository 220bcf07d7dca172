/*
 * Carries the card identifier supplied when binding a card.
 */
namespace telmeRex.Services.Models.Customer
{
    public record BindTelmerexCardModel(string CardId);
}
