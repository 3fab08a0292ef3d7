using System.Collections.Generic;

/// <summary>
/// Nothing here sets WaveIndexList or Message, so both stay null until something fills them.
/// </summary>
public class StageInfo
{
    public int StageNumber; // 스테이지번호
    public int StageLight; // 스테이지 밝기
    public int MonsterZenIndex; // 몬스터 젠 위치 파일
    public List<int> WaveIndexList; // 몬스터 웨이브 인덱스 파일
    public string MapName; // 스테이지 맵 이름
    public int PlayerZenX; // 플레이어 젠 위치
    public int PlayerZenY; // 플레이어 젠 위치
    public int PlayerZenOffset; // 플레이어 젠 위치 기준 몇칸의 타일에 랜덤 젠 시킬지
    public StageMessage[] Message;
}
