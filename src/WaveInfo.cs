/// <summary>
/// Plain fields with no checks; Monsters stays null unless assigned.
/// </summary>
public class WaveInfo
{
    public int WaveNumber; // 몬스터 웨이브번호
    public int Exp; // 경험치
    public int ProperLevel; // 적합레벨
    public int ZenCount; // 젠 몬스터 마리수
    public int CountOffset; // 젠 몬스터 마리수의 오프셋
    public double MultiValue; // 몬스터 마리수 증가률
    public MonsterInitInfo[] Monsters; // 몬스터 초기화 정보 배열.
}
