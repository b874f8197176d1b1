/*
 * Keeps the drill, item and royal-item catalogs and their ownership flags in one scene-persistent
 * singleton, and stores progress in PlayerPrefs. Start fills fixed tables of names, ranges and
 * costs, and sizes the flag arrays from DrillNum, ItemNum and ItemRoyalNum. It then restores item
 * and royal-item flags from Base64 BinaryFormatter strings and paints each slot image white when
 * owned and black otherwise. Item and royal-item mutators change flags and rewrite the matching
 * save string, while DrillInit only rebuilds drill flags in memory and repaints. The ruby and
 * drill-tier counters go straight through PlayerPrefs integer keys.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class DataM : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; until then, and if no DataM exists in the scene, Instance returns null.
    /// </summary>
    private static DataM _instance = null;
    public static DataM Instance
    {
        get
        {
            // Only logs when no instance is set and still returns null, so callers that run before
            // Awake get null back.
            if (_instance == null)
            {
                Debug.Log("DataM == null");
            }

            return _instance;
        }
    }

    [Header("Drill")]
    public Sprite[] DrillSprite;
    /// <summary>
    /// DrillNum, ItemNum and ItemRoyalNum are not assigned in this class. Start sizes every flag
    /// array from them, and the color loops index the matching Image arrays up to these counts, so
    /// each Image array must be at least that long.
    /// </summary>
    public int DrillNum;
    public bool[] isDrill;
    public Image[] DrillImage;
    public int[] DrillRange;
    public string[] DrillName;

    [Header("Item")]
    public Sprite[] ItemSprite;
    public int ItemNum;
    public bool[] isItem;
    public Image[] ItemImage;
    public string[] ItemName;
    /// <summary>
    /// Owned-item count. HasItemInit and GetItem only add to it and never reset it, unlike
    /// HasItemRoyal.
    /// </summary>
    public int HasItem;

    [Header("Other")]
    public Sprite[] ItemSpriteNoLine;
    public Sprite Key;
    public Sprite Dia;

    public Sprite[] ItemRoyalSprite;
    public int ItemRoyalNum;
    public bool[] isItemRoyal;
    public string[] ItemRoyalName;
    public int[] ItemRoyalRange;
    public Image[] ItemRoyalImage;
    public int HasItemRoyal;

    public Sprite[] PieceSprite;
    /// <summary>
    /// Level-indexed cost tables filled in Start. This class only fills them and never reads them.
    /// </summary>
    public int[] DigUpKey;
    public int[] DrillUpRuby;
    public int[] AutoDigUpRuby;
    /// <summary>
    /// Shared loop counter for the while-loop methods. The for-loops declare their own local i,
    /// which hides this field.
    /// </summary>
    private int i;

    /// <summary>
    /// Flags read in Start from the keys FS, CP1, CP2 and CP3. This class never writes them.
    /// </summary>
    public int isGameFirst;
    public int isCoupon_drilldrill;
    public int isCoupon_indies777;
    public int isCoupon_newSchool;

    /// <summary>
    /// Serializable save mirror for isItem. Set_ItemSave copies the live flags into it before
    /// serializing.
    /// </summary>
    [System.Serializable]
    public class ISITEMSAVE
    {
        public bool[] isItemSave;

    }
    public ISITEMSAVE IS = new ISITEMSAVE();


    /// <summary>
    /// Save mirror for royal items. It holds both the owned flags and the per-item range, and the
    /// load code expects the two arrays to be the same length.
    /// </summary>
    [System.Serializable]
    public class ISITEMROYALSAVE
    {
        public bool[] isItemRoyalSave;
        public int[] ItemRoyalRange;
    }
    public ISITEMROYALSAVE IRS = new ISITEMROYALSAVE();

    /// <summary>
    /// Restricts deserialization to the two save classes and the bool and int arrays they contain.
    /// </summary>
    private sealed class SaveBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(ISITEMSAVE).FullName) return typeof(ISITEMSAVE);
            if (typeName == typeof(ISITEMROYALSAVE).FullName) return typeof(ISITEMROYALSAVE);
            if (typeName == typeof(bool[]).FullName) return typeof(bool[]);
            if (typeName == typeof(int[]).FullName) return typeof(int[]);
            // Any other type name in the payload throws here. Neither load method catches it, so
            // the exception leaves Get_ItemSave or Get_ItemRoyalSave, and Start along with it.
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    // 리스트 ID 추가로 영어 네임 만들기
    public string[] DrillNameEN;
    public string[] ItemNameEN;
    public string[] ItemRoyalNameEN;

    /// <summary>
    /// Awake runs before Start, so the instance and the EncryptedPlayerPrefs keys are ready before
    /// Start reads encrypted values. If a second DataM wakes, it replaces _instance.
    /// </summary>
    void Awake()
    {
        _instance = this;

        // Keeps this object alive across scene loads, so the flags and Image references stay on
        // the same instance.
        DontDestroyOnLoad(Instance.gameObject);

        // The keys must be set before the first EncryptedPlayerPrefs read in Start.
        EncryptedPlayerPrefs.keys = new string[3] { "PLACEHO1", "PLACEHO2", "PLACEHO3" };
    }

    // Start is called before the first frame update
    void Start()
    {
        // Drill ranges, one per drill in DrillName order (63 values, matching the 63 names). For
        // example, index 0 holds 10 and index 1 holds 50.
        DrillRange = new int[] {
            10, 50, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1200, 1400, 1600, 1800, 2000,
            2200, 2400, 2600, 2800, 3000, 3200, 3400, 3600, 3800, 4000, 4200, 4400, 4600, 4800, 5000,
            5200, 5400, 5600, 5800, 6000, 6100, 6200, 6300, 6400, 6500,
            6700, 6800, 6900, 7000, 7100, 7200, 7300, 7400, 7500, 7600, 7700, 7800, 7900, 8000, 8100, 8200, 8300, 8400, 8500, 8600, 8700
        };

        // Key cost per dig level. The first and last entries are 0 and the values in between rise
        // from 10 to 460.
        DigUpKey = new int[]
        {
            0,
            10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 90, 100,
            110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240,
            250, 260, 270, 280, 290, 300, 320, 340, 360, 380, 400, 420, 440, 460, 0
        };

        // Ruby cost per auto-dig level. Like DigUpKey, it starts and ends with 0, rising from 5 to
        // 250 in between.
        AutoDigUpRuby = new int[]
        {
            0,
            5, 10, 15, 20, 25, 30, 35, 40, 50, 55, 60, 70, 80, 90,
            100, 110, 130, 150, 170, 190, 210, 230, 250, 0
        };


        // Drill display names. Their index is the same index used for isDrill, DrillImage and
        // DrillRange.
        DrillName = new string[]
        {
            "기본 드릴", "나무 드릴", "돌 드릴", "유리 드릴", "뼈 드릴", "인형 드릴", "슬라임 드릴",
            "불꽃 드릴", "천사 드릴", "열매 드릴", "물 드릴", "악마 드릴", "고블린 드릴", "솜 드릴",
            "부엉이 드릴", "보석 드릴", "여신 드릴", "방패 드릴", "꽃잎 드릴", "태양 드릴", "드래곤 드릴",
            "가면 드릴", "케이크 드릴", "전구 드릴", "영혼 드릴", "버섯 드릴", "방울 드릴", "얼음 드릴",
            "인어 드릴", "벌집 드릴", "큐브 드릴", "바나나 드릴", "장갑 드릴", "하트 드릴", "도마뱀 드릴",
            "무지개 드릴", "골렘 드릴", "황금 드릴", "마법사 드릴", "황룡 드릴", "번개 드릴", "흡혈귀 드릴",
            "우주 드릴", "주작 드릴", "아이스크림 드릴", "개구리 드릴", "문어 드릴", "사신 드릴", "체크 드릴",
            "구미호 드릴", "삐에로 드릴", "호박 드릴", "눈사람 드릴", "힐러 드릴", "뿔 드릴", "시계 드릴",
            "항아리 드릴", "주사위 드릴", "하피 드릴", "주문서 드릴", "학생 드릴", "달 드릴", "고래 드릴"
        };

        ItemName = new string[]
        {
            // 숲 나무
            "나무 조각", "종이 비행기", "나뭇잎", "시든 꽃", "곤충 호박",

            // 채굴장 돌
            "돌맹이", "부서진 석상", "돌 도끼",

            // 호수 유리
            "조약돌", "구멍난 바위", "투명한 구슬", "빈 병", "작은 거울", "유리 조각", "반쪽 구슬",

            // 묘지
            "동물 뼈", "동물 이빨", "동물 가죽", "동물 뿔", "동물 발자국",

            // 인형의 숲 인형

            "마법사 인형", "동물 인형",
            "고블린 인형", "슬라임 인형", "고급 인형",


            // 소름 슬라임
            "슬라임 흔적", "변신 비약", "끈적이는 액체",

            // 열정 불꽃
            "넘치는 액체괴물", "왕슬라임 왕관",
            "불에 탄 책", "잘 익은 고기", "화염 수정",

            // 섬뜩 천사
            "끓는 비약", "녹아내린 검",
            "천사의 숨결", "천사의 날개", "천사 석상", "천국의 하프", "대천사의 창",

            // 낙원 열매
            "만드레이크 열매", "먹다 남은 과일",
            "만드레이크 씨앗", "미라 만드레이크", "만드레이크 꽃",

            // 천하제일 물
            "빛나는 물병", "사랑의 묘약",
            "체력 포션", "얼어붙은 비약", "불사의 비약",

            // 악마
            "악마의 숨결", "악마의 뿔장식", "마왕의 검",
             "지옥의 문고리", "마왕의 초상화",

            // 고블린
            "고블린 주머니", "고블린 칼", "고블린 주술봉",
            "고블린 부적", "고블린 곡괭이",

            // 솜구름
            "구름새 깃털", "구름새 알", "벽화 조각", "구름새 둥지", "솜 방망이",

            // 부엉부엉
            "부엉이 석상", "올빼미 석상",

            // 스타듀밸리 오카리나
            "소라카 평타", "밤의 오카리나", "늑대의 울음소리",

            // 화려한 보석
            "보석 반지", "보석 귀걸이", "보석 목걸이", "보석 팔찌", "보석 왕관",

            // 여신들의 눈물
            "여신의 눈물", "여신의 축복", "부서진 여신의 동상", "여신의 검", "여신의 저울",

            // 75기사단
            "기사의 장검", "기사의 투구", "기사의 신발", "기사의 갑옷", "기사의 장갑",

            // 궁전의 정원
            "꽃 장식 핀", "무언가의 씨앗", "화분", "꽃무늬 슬라임", "색종이 장미",

            // 불타는 태양
            "태양 마차 바퀴", "해바라기", "태양의 신", "태양 열쇠", "하늘의 빛",

            // 드래곤 월드
            "드래곤 비늘", "새끼 드래곤", "드래곤 알", "드래곤 뿔", "드래곤 투구",

            // 생존스킬
            "고양이 가면", "탈", "나비 가면", "부서진 가면", "방독면",

            // 달콤한 최강 쿠키런
            "달콤한 케이크", "두근두근 포춘쿠기", "달콤한 사탕", "달콤한 도넛", "따뜻한 커피",

            // 반짝이는 전구
            "반짝이는 전구", "빛을 담은 수정", "빛을 담은 병", "빛을 담은 구슬", "태양의 눈물",

            // 영혼의 타로카드
            "영혼이 깃든 책", "사신의 낫", "영혼의 해방", "종이학", "영혼의 시계",

            // 버섯 섬처럼
            "독버섯", "달걀 버섯", "무당 버섯", "독개구리", "독약",

            // 마녀의 정원
            "고양이 방울", "신전의 종", "트리 장식", "주술사의 방울", "방울뱀",

            // 툰드라
            "얼어붙은 반지", "얼어붙은 체리", "얼어붙은 검", "얼음 수정", "얼어붙은 꽃",

            // 인어공주
            "인어의 리라", "조개 속의 진주", "산호 귀걸이", "바다의 창", "소라 껍데기",

            // 천상의 벌집
            "꿀이 넘치는 벌집", "천연 밀랍 초", "꿀을 담은 그릇", "벌침", "꿀 꽃",

            // 미로속의 미궁
            "큐브 조각", "아이스 큐브", "피라미드 큐브", "저주의 큐브", "네모난 지구본",

            // 원숭이 반함
            "말린 바나나", "키위 바나나", "초코 바나나", "바나나 껍질", "체리",

            // 글러브 전쟁
            "누군가의 장갑", "궁수의 장갑", "전사의 장갑", "마법사의 장갑", "블리츠크랭크 그랩",

            // 하트의 여왕
            "사랑의 증표", "사랑의 자물쇠", "사랑의 쿠키", "마음의 조각", "사랑의 열쇠",

            // 도마뱀의 술집
            "도마뱀 꼬리", "도마뱀 알", "도마뱀 가죽", "리자드맨의 창", "리자드맨의 갑옷",

            // 여우의 무지개결혼식
            "무지개 귀걸이", "무지개 사탕", "헤카림 꼬리", "무지개 칼", "비눗방울",

            // 호러골렘용암
            "골렘의 조각", "마력이 깃든 룬", "골렘의 심장", "이끼 낀 돌", "골렘의 영혼",

            // 황금광산
            "금괴", "금광석", "금반지", "금검", "금갑옷",

            // 현자의탑.주문서
            "마법사 지팡이", "불의 마법 두루마리", "물의 마법 비약", "땅의 마법서", "어둠의 마법 수정",

            // 신록의고도
            "황룡의 발톱", "주작의 깃털", "백호의 털뭉치", "청룡의 비늘", "현무의 이빨",

            // 프랑켄슈타인
            "찌릿 건전지", "불탄 나뭇가지", "제우스의 번개", "힘이 담긴 보주", "피뢰침",

            // 드라큘라
            "음침한 관", "은으로 만든 잔", "박쥐 팬던트", "핏빛 웅덩이", "뾰족한 틀니",

            // 우주
            "비확인 물질", "유성 조각", "영롱한 구슬", "우주의 기운", "외계 자전거",

            // 화산의 이유
            "불의 꽃", "주작의 알", "불의 칼", "불의 지팡이", "주작의 방패",

            // 아이스크림 무한 신손수
            "하드", "녹아내린 눈사람", "각설탕", "얼음 딸기", "빙수 얼음",

            // 붙잡히지 않는 두개구리
            "땡땡이 우산", "개구리 알", "연꽃 잎", "종이 개구리", "달팽이 집",

            // 블추샷
            "문어 선장 모자", "크라켄 다리", "부서진 뱃머리", "바다의 보물", "해적 깃발",

            // 사신 마을 사건
            "사신의 낫", "누군가의 해골", "죽은자의 온기", "사신의 습격", "저승사자의 갓",

            // 판타지 아파트
            "체크 목도리", "체크 시리얼", "체크 바지", "체크 가방", "체크 탱탱볼",

            // 축제의 5일간
            "싱싱한 간", "여우 꼬리", "여우 문양", "영혼의 구슬", "하얀 저고리",

            // 피에로
            "삐에로 신발", "삐에로 가면", "삐에로 공", "삐에로 인형", "삐에로 모자",

            // 호박 나라 영국
            "호박 귀신 머리", "호박 파이", "호박맛 사탕", "부서진 호박", "길 잃은 유령",

            // 해저2만리
            "스노우 볼", "산타 인형", "입체 편지", "단단한 눈뭉치", "한쪽 양말",

            // 보직 힐러
            "대용량 회복 물약", "메르시 부활", "즉시 회복제", "소나 더블유", "프리스트의 십자가",

            // 기아스의 영역
            "녹용", "기아스의 투구",

            // 장수 풍뎅이
            "뿔 장식", "뿔 나팔", "장수풍뎅이",

            // 도토리키재기
            "태엽 장치", "씨끄러운 알람 시계", "흐물흐물한 시계", "시계추", "앙부일구",

            // 도굴가도
            "밑 빠진 항아리", "망치와 항아리", "오리엔탈 도자기", "욕심의 항아리", "항아리 뚜껑",

            // 차원경, 보드게임
            "별 주사위", "금 체스말", "할리갈리 종", "12면체 주사위", "부루마블 황금열쇠",

            // 하피의 숲
            "하피의 깃털", "하피 조각상", "하피의 알", "하피의 발톱", "하피의 인장",

            // 주문서
            "텔레포트 주문서", "낡은 주문서", "불마법 주문서", "물마법 주문서", "묶여있는 주문서",

            // 마법학교
            "마법학교 망토", "마법학교 모자", "마법학교 도서", "마법사의 빗자루", "촛대",

            // 미사키
            "초승달 마법봉", "반월의 기운", "드림캐쳐", "운명의 카드:달", "달을 담은 수프",

            // 차원경,금지구역
            "돌고래 동상", "고래 고기" ,
            // 반짝이는고래
            "라분 닮은 고래",

            // 로아 창고
            "고래 영양제", "고래 인형"
        };

        // Ruby cost per drill, 63 entries like DrillName. The first nine step from 10 to 90 and
        // every later entry is 100.
        DrillUpRuby = new int[]
        {
            10, 20, 30, 40, 50, 60, 70, 80, 90,
            100, 100, 100, 100, 100, 100, 100, 100, 100,
            100, 100, 100, 100, 100, 100, 100, 100, 100,
            100, 100, 100, 100, 100, 100, 100, 100, 100,
            100, 100, 100, 100, 100, 100, 100, 100, 100,
            100, 100, 100, 100, 100, 100, 100, 100, 100,
            100, 100, 100, 100, 100, 100, 100, 100, 100
        };

        ItemRoyalName = new string[]
        {
            "기사단장의 방패", "무지개 꽃", "태양의 문양", "뾰족한 드래곤", "어느 부족의 가면", "천상의 맛", "요정의 불빛", "저주의 영혼",
            "버섯 마을", "하늘의 소리", "얼음 새", "인어의 왕관", "벌집의 수정체", "압축된 힘의 큐브", "원숭이의 바나나왕관", "영웅의 장갑",
            "사랑의 백조", "잠복중인 리자드맨", "알쏭달쏭 보물상자", "잠에서 깨어난 골렘", "황금 매듭", "마법사의 모자",
            "전설의 황룡", "전기 고양이", "드라큘라의 아침", "우주 원석", "주작이여", "딸기 파르페", "개구리와 달팽이",
            "별무늬 문어", "외로운 사신", "줄무늬 리본", "염원의 구미호", "난쟁이 삐에로", "호박 마차", "눈사람 요정",
            "신비로운 구슬", "유니콘 동상", "우주 전용 시계", "항아리 정령", "최강의 검과 방패 카드", "하피의 목걸이",
            "봉인된 드래곤 소환서", "마법학교 학용품세트", "아르테미스의 활", "순수한 고래 영혼"
        };

        // Each English array lists its Korean counterpart's entries in the same order, so a new
        // entry must go in at the same index in both.
        DrillNameEN = new string[]
        {
            "Basic Drill", "Wood Drill", "Stone Drill", "Glass Drill", "Bone Drill", "Doll Drill", "Slime Drill",
            "Fire Drill", "Angel Drill", "Fruit Drill", "Water Drill", "Devil Drill", "Goblin Drill", "Cotton Drill",
            "Owl Drill", "Jewel Drill", "Goddess Drill", "Shield Drill", "Petal Drill", "Sun Drill", "Drill Drill",
            "Mask Drill", "Cake Drill", "Light Drill", "Spirit Drill", "Mushroom Drill", "Bell Drill", "Ice Drill",
            "Mermaid Drill", "Honeycomb Drill", "Cube Drill", "Banana Drill", "Glove Drill", "Heart Drill",
            "Lizard Drill", "Rainbow Drill", "Golem Drill", "Golden Drill", "Wizard Drill", "YellowDragon Drill",
            "Lightning Drill", "Vampire Drill", "Space Drill", "Phoenix Drill", "Icecream Drill", "Frog ㅇrill",
            "Octopus Drill", "Death Drill", "Checky Drill", "Goomeeho Drill", "Pierrot Drill", "Pumpkin Drill",
            "Snowman Drill", "Healer Drill", "Horn Drill", "Watch Drill", "Pot Drill", "Dice Drill", "Harpy Drill",
            "Scroll Drill", "Student Drill", "Moon Drill", "Whale Drill"
        };

        ItemNameEN = new string[]
        {
            // 숲 나무
            "Wood Piece", "Paper Plane", "Leaf", "Dead Flower", "Insect Pumpkin",
            // 채굴장 돌
            "Rock", "Broken Statue", "Stone Ax",
            // 호수 유리
            "Cobblestone", "Hole Rock", "Clear Bead", "Empty Bottle", "Small Mirrors", "Glass Pieces", "Half Beads",
            // 묘지
            "Animal Bone", "Animal Teeth", "Animal Skin", "Animal Horn", "Animal Footprint",
            // 인형의 숲 인형
            "Wizard Doll", "Animal Doll", "Goblin Doll", "Slime Doll", "Human Doll",

            // 소름 슬라임
            "Slime Trail", "Change Potion", "Sticky Liquid ",
            // 열정 불꽃
            "Liquid Monster", "King Slime Crown", "Burned Book", "Ripe Meat", "Flame Crystal",

            // 섬뜩 천사
            "Boiling Potion", "Melted Sword", "Breath of Angel", "Wings of Angel", "Angel Statue", "Half of Heaven",
            "Archangel's Spear",

            // 낙원 열매
            "Mandrake Fruit", "Eat Leftover Fruit", "Mandrake Seed", "Mandrake Mummy", "Mandrake Flower",

            // 천하제일 물
            "Shining Bottle", "Love Potion",
            "HP Potion", "Frozen Potion", "Immortal Potion",

            // 악마
            "Breath of Devil", "Devil's Horn", "Devil's Sword",
            "Hell's Handle", "Portrait of Devil",

            // 고블린
            "Goblin Pocket", "Goblin Knife", "Goblin Wand",
            "Goblin Charm", "Goblin Pickax",

            // 솜구름
            "Cloud Bird Feather", "Cloud Bird Egg", "Mural Sculpture", "Cloud Bird Nest", "Cotton Bat",

            // 부엉부엉
            "Owl Statue", "Owl Statue",

            // 스타듀밸리 오카리나
            "Soraka Attack", "Night Ocarina", "Wolf's cry",

            // 화려한 보석
            "Jewelry Ring", "Jewelry Earring", "Jewelry Necklace", "Jewelry Bracelet", "Jewelry Crown",

            // 여신들의 눈물
            "Tears of Goddess", "Blessings of Goddess",
            "Broken Statue of Goddess", "Goddess's Sword", "Scale",

            // 75기사단
            "Knight's Sword", "Knight's Helmet", "Knight's Shoes", "Knight's Armor", "Knight's Gloves",

            // 궁전의 정원
            "Flower Pin", "Seed of Something", "Flowerpot", "Floral Slime", "Paper Rose",

            // 불타는 태양
            "Sun Carriage Wheel", "Sunflower", "God of Sun", "Sun Key", "Light of Sky",

            // 드래곤 월드
            "Dragon Scales", "Little Dragon", "Dragon Egg", "Dragon Horn", "Dragon Helmet",

            // 생존스킬
            "Cat Mask", "Tal", "Butterfly Mask", "Shattered Mask", "Gas Mask",

            // 달콤한 최강 쿠키런
            "Sweet Cake", "Fortune Cookie", "Sweet Candy", "Sweet Donut", "Warm Coffee",

            // 반짝이는 전구
            "Glittering Light Bulb", "Light Crystal", "Bottle with Light", "Bead with Light", "Tears of Sun",

            // 영혼의 타로카드
            "Book of Souls", "Death's Scythe", "Liberation of Soul", "Paper Bird", "Soul Watch",

            // 버섯 섬처럼
            "Poisonous Mushroom", "Yellow Mushroom", "Red Mushroom", "Poison Frog", "Poison",

            // 마녀의 정원
            "Cat Bell", "Temple Bell", "Tree Decorations", "Bell of Shaman", "Rattlesnake",

            // 툰드라
            "Frozen Ring", "Frozen Cherry", "Frozen Sword", "Ice Crystal", "Frozen Flower",

            // 인어공주
            "Lyre of Mermaid", "Shell Pearl", "Coral Earring", "Window of Sea", "Conch",

            // 천상의 벌집
            "Honeycomb", "Beeswax Candles", "Honey bowl", "Bee Sting", "Honey Flower",

            // 미로속의 미궁
            "Cube Piece", "Ice Cube", "Pyramid Cube", "Curse of Cube", "Square Globe",

            // 원숭이 반함
            "Dried Banana", "Kiwi Banana", "Chocolate Banana", "Banana Peel", "Cherry",

            // 글러브 전쟁
            "Someone's Gloves", "Archer's Gloves", "Warrior's Gloves", "Wizard's Gloves", "Blitzcrank Grab",

            // 하트의 여왕
            "Ring of Love", "Lock of Love", "Cookie of :ove", "piece of heart", "Key of Love",

            // 도마뱀의 술집
            "Lizard Tail", "Lizard Egg", "Lizard Skin", "Lizardman's Spear", "Lizardman's Armor",

            // 여우의 무지개결혼식
            "Rainbow Earrings", "Rainbow Candy", "Hecarim Tail", "Rainbow Knife", "Bobble",

            // 호러골렘용암
            "Piece of Golems", "Enchanted Rune", "Heart of Golem", "Mossy Stone", "Spirit of Golem",

            // 황금광산
            "Gold bullion", "Gold Ore", "Gold Ring", "Gold Sword", "Gold Armor",

            // 현자의탑.주문서
            "Magic Wand", "Magic Scroll of Fire", "Magic Potion of Water", "Spell of Earth",
            "Magic Crystal of Darkness",

            // 신록의고도
            "Yellow Dragon's Claw", "Red Phoenix's Feather", "White Tiger's Feathers", "Blue Dragon's Scale",
            "Black Tortoise's teeth",

            // 프랑켄슈타인
            "Batterie", "Burning Branches", "Zeus Lightning", "Orb", "Lightning Rod",

            // 드라큘라
            "Coffin", "Silver Cup", "Bat Pendant", "Blood Puddle", "Artificial Tooth",

            // 우주
            "Unidentified Material", "Piece of Meteor", "Bright beads", "Cosmic Energy", "ET bicycle",

            // 화산의 이유
            "Flower of Fire", "Red Phoenix's Egg", "Sword of Fire", "Wand of Fire", "Red Phoenix's Shield",

            // 아이스크림 무한 신손수
            "Hard Icecream", "Melted Snowman", "Sugar", "Ice Strawberry", "Sherbet",

            // 붙잡히지 않는 두개구리
            "Dotty Umbrella", "Frog Egg", "Lotus Leaf", "Paper Frog", "Snail House",

            // 블추샷
            "Octopus Cap", "Kraken Leg", "Broken Prow", "Treasure of Sea", "Pirate Flag",

            // 사신 마을 사건
            "Death's Scythe", "Someone's Skull", "Warmth of Dead", "Death's Soul", "Death's Hat",

            // 판타지 아파트
            "Checky Shawl", "Checky Serial", "Checky Pants", "Checky bag", "Checked Ball",

            // 축제의 5일간
            "Fresh Liver", "Fox Tail", "Fox Pattern", "Bead of Soul", "White Clothes",

            // 피에로
            "Pierrot Shoes", "Pierrot Mask", "Pierrot ball", "Pierrot Doll", "Pierrot Hat",

            // 호박 나라 영국
            "Pumpkin Ghost Head", "Pumpkin Pie", "Pumpkin Candy", "Shattered Pumpkin", "Stray Ghost",

            // 해저2만리
            "Snowball", "Santa doll", "Letter", "Solid snowball", "One sock",

            // 보직 힐러
            "Mass HP Potion", "Mercy Revival", "Instantly Recovery", "Sona W", "The Cross of the Priest",

            // 기아스의 영역
            "Deer antlers", "Gia's helmet",

            // 장수 풍뎅이
            "Horn decoration", "Horn trumpet", "Beetle",

            // 도토리키재기
            "Clock spring", "Alarm Clock", "Soft Clock", "Clock pendulum", "Angbuilgu",

            // 도굴가도
            "Hollow Pot", "Hammer and Pot", "Oriental Pottery", "Greedy Pot", "Pot Lid",

            // 차원경, 보드게임
            "Star Dice", "Gold Chess", "Harigali Bell", "Dodecahedron", "Bull Marble Golden Key",

            // 하피의 숲
            "Harpy's Feather", "Harpy Sculpture", "Harpy's Egg", "Harpy's Claw", "Harpy's Seal",

            // 주문서
            "Teleport Scroll", "Old Scroll", "Fire Magic Scroll", "Water Magic Scroll", "Tied Scroll",

            // 마법학교
            "Magic School Robe", "Magic School Hat", "Magic School Book", "Wizard's Broom", "Candlestick",

            // 미사키
            "Crescent Wand", "Half Moon's Aura", "Dream Catcher", "Cards: Moon", "Moon Soup",

            // 차원경,금지구역
            "Dolphin Statue", "Whale Meat", "Whale resembling Laboon",

            // 로아 창고
            "Whale Nutrition", "Whale Doll"
        };


        ItemRoyalNameEN = new string[]
        {
            "Shield of the Knight", "Rainbow Flower", "Pattern of the Sun", "Sharp Dragon", "A Tribal Mask",
            "Heavenly Taste", "The Light of the Fairy", "The Curse of the Soul", "Mushroom Village", "Sound of the Sky",
            "Ice Bird", "Crown of Mermaid", "Honeycomb Crystal", "Cube of Power", "Banana Crown", "Gloves of Heroes",
            "Swans of Love", "Undercover Lizardmen", "Moon Treasure Box", "Awake Golem", "Golden Knot",
            "Witch's Hat", "Legendary Yellow Dragon", "Electric Cat", "Dracula's Morning", "Universe Ore", "Red Phoenix",
            "Strawberry Parfait", "Frog and snail", "Star design Octopus", "Lonely Death", "Striped Ribbon",
            "Wishful Goomeeho", "Dwarf Pierrot", "Pumpkin Wagon", "Snowman Fairy", "Mysterious Bead", "Unicorn Statue",
            "Space Watch", "Pot fairy", "Strongest Sword and Shield Card", "Harpy's Necklace", "Sealed Dragon Scroll",
            "Magic School Set", "Artemis Bow", "Pure Whale Soul"
        };

        // The flag arrays and their save mirrors are allocated here, before any load, so
        // Get_ItemSave and Get_ItemRoyalSave can write into them by index.
        isDrill = new bool[DrillNum];
        isItem = new bool[ItemNum];
        IS.isItemSave = new bool[ItemNum];
        isItemRoyal = new bool[ItemRoyalNum];
        IRS.isItemRoyalSave = new bool[ItemRoyalNum];
        ItemRoyalRange = new int[ItemRoyalNum];
        IRS.ItemRoyalRange = new int[ItemRoyalNum];

        isGameFirst = EncryptedPlayerPrefs.GetInt("FS", 0);
        isCoupon_drilldrill = EncryptedPlayerPrefs.GetInt("CP1", 0);
        isCoupon_indies777 = EncryptedPlayerPrefs.GetInt("CP2", 0);
        // CP3 is read through plain PlayerPrefs while CP1 and CP2 go through EncryptedPlayerPrefs,
        // so each must be written the same way it is read.
        isCoupon_newSchool = PlayerPrefs.GetInt("CP3", 0);

        // Paints every item slot black at this point, since isItem was just allocated as all
        // false.
        ItemColor();

        // Order matters: flags are loaded, then counted, then repainted with their owned state.
        Get_ItemSave();
        HasItemInit();
        ItemColor();

        // One-time gate. The first time this key is 0, every royal item is reset to unowned with
        // range 10 and saved over any existing ITEMROYALSAVE string, then the key is set to 1 so
        // later launches skip the reset.
        int royalInitDone = PlayerPrefs.GetInt("2_3_30", 0);
        if (royalInitDone == 0)
        {
            ItemRoyalInit();
            PlayerPrefs.SetInt("2_3_30", 1);
            PlayerPrefs.Save();
        }

        // Loads royal flags, then repaints and recounts. HasItemRoyalInit resets its counter, so
        // running it again is harmless.
        Get_ItemRoyalSave();
        ItemRoyalColor();
        HasItemRoyalInit();

        // Caches the ruby and drill-tier counters; both default to 0 when the key is missing.
        RubyNumSave = PlayerPrefs.GetInt("RNS", 0);
        DrillTypeMaxSave = PlayerPrefs.GetInt("DTMS", 0);
    }

    // 루비

    public int RubyNumSave;//모든 보석 저장 세이브 데이터

    /// <summary>
    /// Writes only to PlayerPrefs; RubyNumSave keeps its old value until RubyGet reads it back.
    /// </summary>
    public void RubySave(int n)
    {
        PlayerPrefs.SetInt("RNS", n);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reloads from PlayerPrefs on every call, so it reflects the latest RubySave.
    /// </summary>
    public int RubyGet()
    {
        RubyNumSave = PlayerPrefs.GetInt("RNS", 0);

        return RubyNumSave;
    }

    // 드릴

    public int DrillTypeMaxSave;
    /// <summary>
    /// Unlike RubySave, this updates the cached field as well as the stored key.
    /// </summary>
    public void DrillTypeMax_Save(int n)
    {
        DrillTypeMaxSave = n;

        PlayerPrefs.SetInt("DTMS", n);
        PlayerPrefs.Save();
    }

    public int DrillTypeMaxGet()
    {
        DrillTypeMaxSave = PlayerPrefs.GetInt("DTMS", 0);

        return DrillTypeMaxSave;
    }

    /// <summary>
    /// Counts owned items by adding to HasItem, so the result is correct only if HasItem starts at
    /// zero.
    /// </summary>
    void HasItemInit()
    {
        for (int i = 0; i < ItemNum; i++)
        {
            if (isItem[i] == true)
            {
                HasItem++;
            }
        }
    }

    // 드릴들

    public void DrillInit(int DrillTypeMax)
    {
        // Clears every drill flag, then unlocks indices 0 through DrillTypeMax inclusive. For
        // example, DrillTypeMax 2 leaves drills 0, 1 and 2 owned, so DrillTypeMax must be below
        // DrillNum. Nothing is saved here.
        i = 0;
        while (i < DrillNum)
        {
            isDrill[i] = false;
            i++;
        }

        i = 0;
        while (i <= DrillTypeMax)
        {
            isDrill[i] = true;

            i++;
        }

        // Keeps the first drill owned even when DrillTypeMax is negative and the loop above never
        // runs.
        isDrill[0] = true;

        DrillColor();
    }

    // 아이템들

    public void ItemInit()
    {
        // Marks every item unowned and saves. HasItem and the slot colors are left as they are.
        i = 0;
        while (i < ItemNum)
        {
            isItem[i] = false;

            i++;
        }

        Set_ItemSave();
    }

    /// <summary>
    /// White marks an owned drill and black an unowned one; the same scheme is used for items and
    /// royal items.
    /// </summary>
    public void DrillColor()
    {
        i = 0;
        while (i < DrillNum)
        {
            if (isDrill[i] == true)
            {
                DrillImage[i].color = Color.white;
            }
            else
            {
                DrillImage[i].color = Color.black;
            }

            i++;
        }
    }

    void ItemColor()
    {
        i = 0;
        while (i < ItemNum)
        {
            if (isItem[i] == true)
            {
                ItemImage[i].color = Color.white;
            }
            else
            {
                ItemImage[i].color = Color.black;
            }

            i++;
        }
    }

    /// <summary>
    /// Increments HasItem even when item n is already owned, so calling it twice for the same n
    /// counts it twice.
    /// </summary>
    public void GetItem(int n)
    {
        HasItem++;
        isItem[n] = true;

        Set_ItemSave();
        ItemColor();
    }

    /// <summary>
    /// Clears and saves the flag but does not lower HasItem or repaint the slot.
    /// </summary>
    public void ItemFalse(int n)
    {
        isItem[n] = false;

        Set_ItemSave();
    }

    // 로얄드릴들 아이템

    public void ItemRoyalInit()
    {
        // Each royal item starts unowned with range 10, the same default the loader gives to
        // entries missing from an older save.
        i = 0;
        while (i < ItemRoyalNum)
        {
            isItemRoyal[i] = false;
            ItemRoyalRange[i] = 10;

            i++;
        }

        Set_ItemRoyalSave();
    }

    void ItemRoyalColor()
    {
        i = 0;
        while (i < ItemRoyalNum)
        {
            if (isItemRoyal[i] == true)
            {
                ItemRoyalImage[i].color = Color.white;
            }
            else
            {
                ItemRoyalImage[i].color = Color.black;
            }

            i++;
        }
    }

    /// <summary>
    /// Recounts HasItemRoyal from the flags, so granting an owned royal item again does not raise
    /// the count.
    /// </summary>
    public void GetItemRoyal(int n)
    {
        isItemRoyal[n] = true;

        Set_ItemRoyalSave();
        ItemRoyalColor();
        HasItemRoyalInit();
    }

    /// <summary>
    /// Adds 4 to the royal item's range without touching its owned flag. For example, 10 becomes
    /// 14, then 18.
    /// </summary>
    public void GetItemRoyalRange(int n)
    {
        ItemRoyalRange[n] += 4;
        Set_ItemRoyalSave();
        ItemRoyalColor();
    }

    /// <summary>
    /// Resets the count and rebuilds it from isItemRoyal.
    /// </summary>
    public void HasItemRoyalInit()
    {
        HasItemRoyal = 0;
        for (int i = 0; i < ItemRoyalNum; i++)
        {
            if (isItemRoyal[i] == true)
            {
                HasItemRoyal++;
            }
        }
    }

    // 아이 템 저 장 하 는 부 분 ( 드 릴 템 )
    public void Set_ItemSave()
    {
        // The live flags are copied into the mirror first, so the saved string reflects isItem at
        // this moment.
        for (int i = 0; i < ItemNum; i++)
        {
            IS.isItemSave[i] = isItem[i];
        }

        // Serializes the mirror to bytes and stores them as Base64, since PlayerPrefs holds
        // strings. There is no PlayerPrefs.Save() here, so the value reaches disk the next time
        // Unity saves prefs.
        var serialize = new BinaryFormatter();
        var stream = new MemoryStream();

        serialize.Serialize(stream, IS);
        PlayerPrefs.SetString("ITEMSAVE", Convert.ToBase64String(stream.GetBuffer()));
    }

    /// <summary>
    /// Restores isItem from ITEMSAVE. When the key is empty, the mirror allocated in Start (all
    /// false) is used instead.
    /// </summary>
    public void Get_ItemSave()
    {
        string serialize_data = PlayerPrefs.GetString("ITEMSAVE");

        if (!string.IsNullOrEmpty(serialize_data))
        {
            var deserialize = new BinaryFormatter();
            // The binder limits the types the formatter will create while reading this string.
            deserialize.Binder = new SaveBinder();
            var stream = new MemoryStream(Convert.FromBase64String(serialize_data));

            IS = (ISITEMSAVE)deserialize.Deserialize(stream);
        }

        // 세이브된 배열을 복사
        bool[] prevArray = new bool[IS.isItemSave.Length];
        // Snapshots the loaded flags, because the mirror is replaced with a fresh array of size
        // ItemNum below.
        for (int i = 0; i < IS.isItemSave.Length; i++)
        {
            prevArray[i] = IS.isItemSave[i];
        }

        // IS.isItemSave 배열의 크기를 ItemNum으로 재설정
        IS.isItemSave = new bool[ItemNum];

        // ItemNum 크기에 맞게 데이터 저장
        for (int i = 0; i < ItemNum; i++)
        {
            // 이전 배열에서 값 복사
            if (i < prevArray.Length)
            {
                // Loaded flags go into isItem, not into the new mirror, which stays all false
                // until the next Set_ItemSave copies isItem into it. Saved entries beyond ItemNum
                // are dropped, and new items past the saved length start unowned.
                isItem[i] = prevArray[i];
            }
            else // 이전 배열에 없는 값은 false로 초기화
            {
                isItem[i] = false;
                IS.isItemSave[i] = false;
            }
        }
    }

    // 아이 템 저 장 하 는 부 분 ( 로얄드 릴 템 )
    public void Set_ItemRoyalSave()
    {
        // Copies both flags and ranges into IRS before serializing, so both arrays must be at
        // least ItemRoyalNum long.
        for (int i = 0; i < ItemRoyalNum; i++)
        {
            IRS.isItemRoyalSave[i] = isItemRoyal[i];
            IRS.ItemRoyalRange[i] = ItemRoyalRange[i];
        }

        var serialize = new BinaryFormatter();
        var stream = new MemoryStream();

        serialize.Serialize(stream, IRS);
        PlayerPrefs.SetString("ITEMROYALSAVE", Convert.ToBase64String(stream.GetBuffer()));
    }

    /// <summary>
    /// Same load-and-resize scheme as Get_ItemSave, but it also carries the per-item range.
    /// </summary>
    public void Get_ItemRoyalSave()
    {
        string serialize_data = PlayerPrefs.GetString("ITEMROYALSAVE");

        if (!string.IsNullOrEmpty(serialize_data))
        {
            var deserialize = new BinaryFormatter();
            deserialize.Binder = new SaveBinder();
            var stream = new MemoryStream(Convert.FromBase64String(serialize_data));

            IRS = (ISITEMROYALSAVE)deserialize.Deserialize(stream);
        }

        // 세이브된 배열을 복사
        bool[] prevArray = new bool[IRS.isItemRoyalSave.Length];
        // Sized by the flag array, so the saved range array must be at least as long as the saved
        // flag array.
        int[] prevRangeArray = new int[IRS.isItemRoyalSave.Length];
        for (int i = 0; i < IRS.isItemRoyalSave.Length; i++)
        {
            prevArray[i] = IRS.isItemRoyalSave[i];
            prevRangeArray[i] = IRS.ItemRoyalRange[i];
        }

        // IRS.isItemRoyalSave 배열의 크기를 ItemRoyalNum으로 재설정
        IRS.isItemRoyalSave = new bool[ItemRoyalNum];
        // Both mirror arrays are replaced at size ItemRoyalNum, so a save written with a different
        // count fits the current catalog.
        IRS.ItemRoyalRange = new int[ItemRoyalNum];

        // ItemRoyalNum 크기에 맞게 데이터 저장
        for (int i = 0; i < ItemRoyalNum; i++)
        {
            // 이전 배열에서 값 복사
            if (i < prevArray.Length)
            {
                // Entries present in the save keep both their owned flag and their range.
                isItemRoyal[i] = prevArray[i];
                ItemRoyalRange[i] = prevRangeArray[i];
            }
            else // 이전 배열에 없는 값은 false 또는 10으로 초기화
            {
                // New royal items beyond the saved length start unowned with range 10, matching
                // ItemRoyalInit.
                isItemRoyal[i] = false;
                IRS.isItemRoyalSave[i] = false;
                ItemRoyalRange[i] = 10;
            }
        }
    }
}
