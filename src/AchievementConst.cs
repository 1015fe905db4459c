/*
 * Integer codes for each achievement kind, from best distance and most gold to counts of beer and
 * Gudong overturns, shares, deaths, ads watched and yuanbao eaten.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementConst : MonoBehaviour
{
    //最高纪录
    public const int TypeBestDis = 1;
    //最多游戏币
    public const int TypeBestGold = 2;
    //打翻多少浩哥的啤酒
    public const int TypeoverturnBeer = 3;
    //打中多少次时尚达人 
    public const int TypefashionCount = 4;
    //分享游戏次数
    public const int TypeshareCount = 5;
    //死亡次数
    public const int TypedeadCount = 6;
    //观看广告次数
    public const int TypeadsCount = 7;
    //打翻谷东次数
    public const int TypeoverturnGudong = 8;
    //吃到元宝次数
    public const int TypeeatYuanBao = 9;

  
}
