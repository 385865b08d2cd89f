/// <summary>
/// The sounds that SoundManager plays, each paired with its clip by a SoundData entry.
/// </summary>
public enum SoundType
{
    bgm,
    GameCompelter,
    GameOver,
    playButton,
    CloseWindows,
    XiaoHei,
    DaoCao,
    ShuiHua,
    MaFeng,
    PenWu,
    HuoChai,
    Shao
}
