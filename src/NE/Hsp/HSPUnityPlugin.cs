using System;
using UnityEngine;

namespace NE.Hsp
{
    /// <summary>
    /// Unityプラグインクラス
    /// </summary>
    public class HSPUnityPlugin
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HSPUnityPlugin()
        {
        }

        #endregion

#if !L4A && !L4I
        #region プロパティ

        /// <summary>
        /// オブジェクト名
        /// </summary>
        public static string ObjectName
        {
            get;
            set;
        }

        /// <summary>
        /// バージョン
        /// </summary>
        public static string Version
        {
            get
            {
                return "2.51.0";
            }
        }

        /// <summary>
        /// ゲーム番号
        /// </summary>
        public static int GameNo
        {
            get;
            set;
        }

        /// <summary>
        /// ゲームID
        /// </summary>
        public static string GameId
        {
            get;
            set;
        }

        /// <summary>
        /// ゲームバージョン
        /// <para>使用制限 : iOS,Android,Windows</para>
        /// </summary>
        public static string GameVersion
        {
            get;
            set;
        }

        /// <summary>
        /// 起動ゾーン
        /// </summary>
        public static HSPLaunchingZoneType ServiceZone
        {
            get;
            set;
        }

        /// <summary>
        /// ログレベル
        /// <para>使用制限 : iOS,Android</para>
        /// </summary>
        public static LogLevelType LogLevel
        {
            get;
            set;
        }

        /// <summary>
        /// Androidマーケットタイプ
        /// <para>使用制限 : Android</para>
        /// </summary>
        public static HSPAndroidMarkets AndroidMarket
        {
            get;
            set;
        }

        /// <summary>
        /// iOSマーケットタイプ
        /// <para>使用制限 : iOS</para>
        /// </summary>
        public static HSPIOSMarkets IOSMarket
        {
            get;
            set;
        }

        /// <summary>
        /// プラグイン内でバージョンチェックを使用するか
        /// <para>使用制限 : iOS Version 2.27未満</para>
        /// </summary>
        public static bool UseUiForVersionCheck
        {
            get;
            set;
        }

        /// <summary>
        /// プラグイン内でWelcomeMessageの閾値チェックを使用するか
        /// <para>使用制限 : iOS Version 2.27未満</para>
        /// </summary>
        public static bool UseUiForWelcomeMessage
        {
            get;
            set;
        }

        /// <summary>
        /// プラグイン内でメンテナンスチェックを使用するか
        /// <para>使用制限 : iOS Version 2.27未満</para>
        /// </summary>
        public static bool UseUiForMaintenance
        {
            get;
            set;
        }
        #endregion
#endif
    }
}
