/// <summary>
/// Board events that UIMain subscribes to by number.
/// </summary>
public enum EVENT
{
    UPDATE_SCORE = -42000,
    BOARD_REORDER = -42001,
    COMBINE_CARD = -42400,
    COMBINE_CARD_END = -44000,
    GEN_LUCKYBOX = -48000,
}
