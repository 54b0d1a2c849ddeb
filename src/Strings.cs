/*
 * Holds the game's user-facing text in static fields, so any script can read it without a
 * reference to this component; for example, `Strings.tutorials` and `Strings.winCongrats` are read
 * by other scripts. `Awake` first writes English text into the text fields. It then switches on
 * the device language and overwrites fields for Russian or Chinese, so a field that a language
 * case skips keeps its English value. Code that reads these fields must run after this `Awake`;
 * before then they hold null or their initializer values. The pack, palette and tutorial arrays
 * are indexed from 1, while the prices and notification messages start at 0.
 */
using UnityEngine;

public class Strings : MonoBehaviour
{
      public static string appName;
      public static string playButton;
      public static string settingsButton;
      public static string packHeader;
      public static string levelsHeader;
      public static string scoresText;
      public static string shareButton;
      public static string storeButton;
      public static string goldText;
      public static string leadsText;
      /// <summary>
      /// The ad unit IDs here and the promo codes below keep their initializer values, because
      /// `Awake` never assigns them.
      /// </summary>
      public static string banerAdID = "BANNER_AD_UNIT_ID";
      public static string interAdID = "INTERSTITIAL_AD_UNIT_ID";

      public static string shareMessage;
      public static string shareImageURL;
      public static string shareAndroidURL;
      public static string shareIOSURL;
    public static string shareWebURL;

      /// <summary>
      /// Allocated in `Awake` with ten slots and addressed by pack number from 1, so slot 0 and
      /// slots 6 to 9 stay null.
      /// </summary>
      public static string[] packNames;
      public static string[] packDescriptions;

      public static string storeHeader;
      public static string palletesButton;
      public static string adRemovePack;

      public static string premiumButton;
      public static string premiumDescr;

      public static string hintText;
      public static string bestDealText;
      public static string hintsHeaderText;
      public static string shareHintText;

      public static string settingsHeader;

      public static string generalViewName;
      public static string paletteViewName;
      public static string darkBackName;
      public static string lightBackName;
      public static string restoreName;
      public static string rateName;
      public static string soundName;
      public static string palettesPurchase;
      public static string promoName;

      /// <summary>
      /// Zero-based with five entries, and assigned only in the English block, so every language
      /// gets the same price strings.
      /// </summary>
      public static string[] prices;

      public static string on;
      public static string off;

      /// <summary>
      /// Indexed by palette number 1 to 6; slot 0 stays null.
      /// </summary>
      public static string[] paletteNames;
      /// <summary>
      /// Indexed from 1, with slot 0 left null. `Tutorials` maps its `type` values onto these
      /// slots; for example, type 3 reads slot 2.
      /// </summary>
      public static string[] tutorials;
      public static string winCongrats;
      public static string rateMyAppText;

      /// <summary>
      /// `Awake` sets this again to "en", "ru" or "ch", so this initializer only matters to code
      /// that reads it before `Awake` has run.
      /// </summary>
      public static string locale = "en";
      public static string rateURL = "http://play.google.com/store/apps/details?id=com.lanvarel.color";
      public static string promo1 = "PROMO_CODE_1";
      public static string promo2 = "PROMO_CODE_2";

      public static string localNoteTitle;
      /// <summary>
      /// Zero-based array of alternative notification messages, all sharing the one title in
      /// `localNoteTitle`.
      /// </summary>
      public static string[] localNoteMessage;

      /// <summary>
      /// Runs once when the component loads. Other scripts read the fields in their own `Start` or
      /// later, and Unity calls `Start` only after the `Awake` calls of the objects loaded with the
      /// scene.
      /// </summary>
      void Awake()
      {
            // The language is read once here, so a change of device language while the game runs
            // has no effect until `Awake` runs again.
            SystemLanguage systemLang = Application.systemLanguage;
            // Reassigned on every `Awake`, and no language case changes it, so every locale uses
            // the same rating URL.
            rateURL = "http://play.google.com/store/apps/details?id=com.lanvarel.color";
            shareMessage = "Get ready to become even smarter with Colorazy puzzle! Game for iOS and Android.";
            shareImageURL = "http://images.example/share-en.png";
            shareAndroidURL = "http://links.example/android";
            shareIOSURL = "http://links.example/ios";
            locale = "en";
            appName = "COLORAZY";
            playButton = "PLAY";
            settingsButton = "SETTINGS";
            packHeader = "PACKS";
            levelsHeader = "LEVELS";

            // A fresh array on each `Awake`. With 10 slots and only 1 to 5 filled, a lookup for
            // pack 6 returns null rather than throwing.
            packNames = new string[10];
            packNames[1] = "STARTER PACK";
            packNames[2] = "PRO PACK";
            packNames[3] = "EXPERT PACK";
            packNames[4] = "RANDOM PACK";
            packNames[5] = "NO WALLS PACK";

            // Packs 1 to 3 get empty strings rather than null, so a label showing them gets blank
            // text instead of a null value.
            packDescriptions = new string[10];
            packDescriptions[1] = "";
            packDescriptions[2] = "";
            packDescriptions[3] = "";
            packDescriptions[4] = "Levels with random difficulty from easy to hard";
            packDescriptions[5] = "Walls are not displayed. Extra hard pack";

            scoresText = "SCORES";
            shareButton = "SHARE";
            storeButton = "Get more levels";
            goldText = "GOLD";
            leadsText = "Leaderboards";

            hintsHeaderText = "HINTS";
            hintText = "HINTS";
            bestDealText = "Best deal!";
            shareHintText = "+2 FREE HINTS FOR SHARING:";
            
            storeHeader = "STORE";
            palletesButton = "Change palette";
            adRemovePack = "Purchase any pack to remove ads";
            premiumButton = "PREMIUM";
            premiumDescr = "+ All level packs unlocked\n+ All palettes unlocked\n+ No ads";

            settingsHeader = "SETTINGS";
            generalViewName = "General";
            paletteViewName = "Palette";
            darkBackName = "Dark";
            lightBackName = "Light";
            restoreName = "RESTORE\nPURCHASES";
            rateName = "RATE\nAPPLICATION";
            soundName = "Sound";
            promoName = "ENTER\nPROMO CODE";
            palettesPurchase = "UNLOCK ALL PALETTES\nand disable ads";
            
            on = "ON";
            off = "OFF";

            // Seven slots for palettes 1 to 6. Indexing this array with a palette number above 6
            // throws `IndexOutOfRangeException`, unlike the ten-slot pack arrays, where 6 to 9
            // only return null.
            paletteNames = new string[7];
            paletteNames[1] = "Classic";
            paletteNames[2] = "Alchemy";
            paletteNames[3] = "Guinea";
            paletteNames[4] = "Shore";
            paletteNames[5] = "Showcase";
            paletteNames[6] = "Monochrome";

            tutorials = new string[7];
            tutorials[1] = "TAP CELL\nTO ROTATE";
            tutorials[2] = "Connect dots to complete level";
            tutorials[3] = "Combine the same colors to remove walls";
            tutorials[4] = "Make a route through all of the cells";
            tutorials[5] = "Make the minimum number of moves to complete with gold";
            tutorials[6] = "You can't rotate locked cells";

            winCongrats = "LEVEL COMPLETE";
            rateMyAppText = "ENJOYED THE GAME?\nPLEASE, RATE IT.";
            localNoteTitle = "COLORAZY";
            // The collection initializer creates exactly three messages at indices 0 to 2; code
            // choosing one must stay in that range.
            localNoteMessage = new string[3]{"Charge your brain with puzzle game!","Feed your brain!","It's time to get even smarter!"};
            prices = new string[5]{"0.99$","1.99$","2.99$","3.99$","4.99$"};
            // Only Russian and Chinese have cases, and there is no default branch, so any other
            // `SystemLanguage` value, Unknown included, keeps the English text.
            switch (systemLang)
            {
                  // Overwrites the English values field by field. Fields this case leaves out,
                  // such as the rating, Android and iOS URLs and the prices, keep what the English
                  // block set.
                  case SystemLanguage.Russian:
                        locale = "ru";
                        shareMessage = "Приготовьтесь стать ещё умнее c игрой Colorazy! Для iOS и Android.";
                        shareImageURL = "http://images.example/share-ru.png";
                        appName = "COLORAZY";
                        playButton = "ИГРАТЬ";
                        settingsButton = "НАСТРОЙКИ";
                        packHeader = "НАБОРЫ";
                        levelsHeader = "УРОВНИ";

                        // Each array is replaced with a new one rather than edited, so any slot
                        // not set here becomes null instead of keeping the English text. The slot
                        // layout must therefore match the English block.
                        packNames = new string[10];
                        packNames[1] = "СТАРТОВЫЙ";
                        packNames[2] = "ПРОДВИНУТЫЙ";
                        packNames[3] = "ЭКСПЕРТ";
                        packNames[4] = "АССОРТИ";
                        packNames[5] = "БЕЗ СТЕН";

                        packDescriptions = new string[10];
                        packDescriptions[1] = "";
                        packDescriptions[2] = "";
                        packDescriptions[3] = "";
                        packDescriptions[4] = "Набор из уровней разной сложности.";
                        packDescriptions[5] = "Стены не отображаются. Супер сложный набор!";

                        scoresText = "ОЧКИ";
                        shareButton = "ПОДЕЛИТЬСЯ";
                        storeButton = "Больше уровней";
                        goldText = "ЗОЛОТО";
                        leadsText = "Рекорды";

                        hintsHeaderText = "ПОДСКАЗИ";
                        hintText = "ПОДСКАЗОК";
                        bestDealText = "Выгодно!";
                        shareHintText = "+2 ПОДСКАЗКИ ЗА ЛАЙК:";

                        storeHeader = "МАГАЗИН";
                        palletesButton = "Изменить палитру";
                        adRemovePack = "Купите любой набор, чтобы убрать рекламу";
                        premiumButton = "ПРЕМИУМ";
                        premiumDescr = "+ Открыть все наборы уровней\n+ Открыть все палитры\n+ Без рекламы";

                        settingsHeader = "НАСТРОЙКИ";
                        generalViewName = "Основные";
                        paletteViewName = "Палитры";
                        darkBackName = "Тёмн";
                        lightBackName = "Свет";
                        restoreName = "ВОСТАНОВИТЬ\nПОКУПКИ";
                        rateName = "ОЦЕНИТЬ\nПРИЛОЖЕНИЕ";
                        soundName = "Звук";
                        promoName = "ВВЕСТИ\nПРОМО КОД";
                        palettesPurchase = "ОТКРЫТЬ ВСЕ ПАЛИТРЫ\nи отключить рекламу";
                        
                        on = "ВКЛ";
                        off = "ВЫКЛ";

                        paletteNames = new string[7];
                        paletteNames[1] = "Прима";
                        paletteNames[2] = "Алхимия";
                        paletteNames[3] = "Гвинея";
                        paletteNames[4] = "Берег";
                        paletteNames[5] = "Витрина";
                        paletteNames[6] = "Монохром";

                        tutorials = new string[7];
                        tutorials[1] = "ЖМИ МЕНЯ\nЧТОБЫ ПОВЕРНУТЬ";
                        tutorials[2] = "Соедини точки, чтобы завершить уровень";
                        tutorials[3] = "Сочетай одинаковые цвета, чтобы убрать стены";
                        tutorials[4] = "Проложи маршрут через все клетки";
                        tutorials[5] = "Закончи уровень за минимальное количество шагов, чтобы получить золото";
                        tutorials[6] = "You can't rotate locked cells";

                        winCongrats = "УРОВЕНЬ ПРОЙДЕН";
                        rateMyAppText = "ПОНРАВИЛАСЬ ИГРА?\nПОЖАЛУЙСТА, ОЦЕНИТЕ ЕЁ.";

                        localNoteTitle = "COLORAZY";
                        // Replaces the whole notification array with the same three-entry shape,
                        // so any index valid in English stays valid here.
                        localNoteMessage = new string[3]{"Заряжай свой мозг!","Покорми свой мозг!","Пора стать ещё умнее!"};
                        break;
                  // Matches `SystemLanguage.Chinese` only. This case sets neither the share image
                  // URL nor the share hint text, so both stay English.
                  case SystemLanguage.Chinese:
                        // Code comparing `locale` sees "ch" for this language.
                        locale = "ch";
                        shareMessage = "准备好成为更聪明与Colorazy拼图！游戏的iOS和Android。";
                        appName = "COLORAZY";
                        playButton = "播放";
                        settingsButton = "设置";
                        packHeader = "套餐";
                        levelsHeader = "水平";

                        packNames = new string[10];
                        packNames[1] = "起动机 包";
                        packNames[2] = "先进 包";
                        packNames[3] = "专家 包";
                        packNames[4] = "随机 包";
                        packNames[5] = "没有墙 包";

                        packDescriptions = new string[10];
                        packDescriptions[1] = "";
                        packDescriptions[2] = "";
                        packDescriptions[3] = "";
                        packDescriptions[4] = "水平与随机难度从易到难";
                        packDescriptions[5] = "墙壁上没有显示。额外的硬包";

                        scoresText = "比分";
                        shareButton = "分享";
                        storeButton = "获取更多层次";
                        goldText = "金";
                        leadsText = "排行榜";

                        hintsHeaderText = "提示";
                        hintText = "提示";
                        bestDealText = "最好的交易！";

                        storeHeader = "商店";
                        palletesButton = "改变调色板";
                        adRemovePack = "购买任何包删除广告";
                        premiumButton = "PREMIUM";
                        premiumDescr = "+ 各级包解锁\n+ 所有调色板解锁\n+ 无广告";

                        settingsHeader = "设置";
                        generalViewName = "主";
                        paletteViewName = "调色板";
                        darkBackName = "黑暗";
                        lightBackName = "光";
                        restoreName = "恢复\n购进";
                        rateName = "等级\n应用";
                        soundName = "声音";
                        promoName = "回车\n促销代码";
                        palettesPurchase = "解锁所有调色板\n并禁用广告";
                        // ON and OFF are written again in English for this locale.
                        on = "ON";
                        off = "OFF";

                        paletteNames = new string[7];
                        paletteNames[1] = "经典";
                        paletteNames[2] = "炼金术";
                        paletteNames[3] = "几内亚";
                        paletteNames[4] = "岸";
                        paletteNames[5] = "橱窗";
                        paletteNames[6] = "单色";
                        
                        tutorials = new string[7];
                        tutorials[1] = "单击单元格\n旋转";
                        tutorials[2] = "连接点来完成的水平";
                        tutorials[3] = "结合相同的颜色来移除墙";
                        tutorials[4] = "在所有的细胞使路线";
                        tutorials[5] = "使动作完成与黄金的最小数量";
                        tutorials[6] = "You can't rotate locked cells";

                        winCongrats = "级别完成";
                        rateMyAppText = "享受比赛？\n请，给它打分。";

                        localNoteTitle = "COLORAZY";
                        localNoteMessage = new string[3] { "主宰你的大脑的益智游戏！", "喂你的大脑！", "它的时间变得更聪明！" };
                        break;
            }
            
      }
}
