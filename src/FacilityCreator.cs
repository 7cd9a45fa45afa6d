/*
 * Places treasure boxes and, on statue floors, one statue into a FacilityChunk. Create stores the
 * chunk and a fresh list of movable corners in static fields that the private helpers use, so it
 * must run before them, and each call replaces both. On regeneration, boxes and statues are
 * rebuilt from resume data with their saved positions and contents. Otherwise each new facility
 * takes a random corner that is removed from the list, so no two facilities share a corner.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class FacilityCreator
{
    private static List<MapPosition> _movableCornerList = new List<MapPosition>();
    private static FacilityChunk _facilityChunk = null;

    public static int FacilityNum
    {
        get
        {
            // This is the treasure count plus one on statue floors, for example 3 treasures gives
            // 4. It does not account for corners running out.
            var treasureNum = SingletonExcelData<LevelData>.Entity.GetTreasureNum();

            // 銅像か
            if (IsStatureHierarchy)
            {
                treasureNum++;
            }

            return treasureNum;
        }
    }

    // 銅像があるフロアか
    private static bool IsStatureHierarchy => DungeonData.CurrentHerarchy % GameDataFormat.STATURE_HIERARCHY == 0;

    public static void Create(FacilityChunk facilityChunk)
    {
        _facilityChunk = facilityChunk;

        _movableCornerList = MapPostionCalculator.GetMovableCornerList();

        // 再生成中か
        if (TmpData.Entity.IsRegeneratingMap)
        {
            var treasureInfoList = SingletonJsonData<ResumeData>.Entity.TreasureInfoList;
            foreach (var treasureInfo in treasureInfoList)
            {
                ResumeTreasureBox(treasureInfo);
            }

            var statueInfoList = SingletonJsonData<ResumeData>.Entity.StatueInfoList;
            foreach (var statueInfo in statueInfoList)
            {
                ResumeStatue(statueInfo);
            }
        }
        else
        {
            // 宝箱を作成
            var treasureNum = SingletonExcelData<LevelData>.Entity.GetTreasureNum();
            for (int i = 0; i < treasureNum; i++)
            {
                CreateFacility<TreasureBox>("Prefabs/Facility/TreasureBox");
            }

            // 銅像フロアか
            if (IsStatureHierarchy)
            {
                // 出現する銅像を選択
                if (ProbabilityCalclator.DetectFromPercent(50))
                {
                    CreateFacility<DevilStatue>("Prefabs/Facility/DevilStatue");
                }
                else
                {
                    CreateFacility<GoddessStatue>("Prefabs/Facility/GoddessStatue");
                }
            }
        }
    }

    private static void ResumeTreasureBox(TreasureInfo treasureInfo)
    {
        var treasureBoxObject = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Facility/TreasureBox"));
        var treasureBox = treasureBoxObject.GetComponent<TreasureBox>();

        treasureBox.SetPostion(treasureInfo.Position);
        treasureBox.SetTreasure(treasureInfo.TreasureType, treasureInfo.TreasureKey);

        _facilityChunk.Add(treasureBox);

        // Empty runs after SetTreasure, so a box whose content was already taken comes back empty.
        if (!treasureInfo.ExistsContent)
        {
            treasureBox.Empty();
        }
    }

    private static void ResumeStatue(StatueInfo statueInfo)
    {
        // 出現する銅像を選択
        var facilityPath = "Prefabs/Facility/GoddessStatue";
        // A goddess statue is the default; IsDevil switches the prefab.
        if (statueInfo.IsDevil)
        {
            facilityPath = "Prefabs/Facility/DevilStatue";
        }

        var statueObject = Object.Instantiate(Resources.Load<GameObject>(facilityPath));
        var statue = statueObject.GetComponent<Statue>();

        statue.SetPostion(statueInfo.Position);
        statue.SetEffectType(statueInfo.EffectType);

        _facilityChunk.Add(statue);
    }

    private static void CreateFacility<T>(string path) where T : Facility
    {
        // When no corners are left the facility is skipped with a warning, so fewer facilities
        // than FacilityNum can be placed.
        if (_movableCornerList.Count == 0)
        {
            Debug.LogWarning("設置な可能な角がありません！");
            return;
        }

        // The corner is removed as it is taken, so later facilities cannot reuse it.
        var position = _movableCornerList.GetAndRemoveAtRandom();

        // 施設
        var facilityObject = Object.Instantiate(Resources.Load<GameObject>(path));

        facilityObject.GetComponent<T>().Init();
        facilityObject.GetComponent<T>().SetPostion(position);

        _facilityChunk.Add(facilityObject.GetComponent<T>());
    }
}
