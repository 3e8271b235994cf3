/*
 * Starts the application: loads settings and configuration in a fixed order, then shows the main
 * window and blocks until it closes, so every form can rely on the configuration already being
 * loaded.
 */
using System;
using System.IO;
using System.Windows.Forms;

using HazardMapCore.Common;
using HazardMapCore.Config;
using HazardMapCore.Entity;
using HazardMapCore.Entity.Config;
using HazardMapCore.View;

namespace HazardMapCore
{
    /// <summary>
    /// アプリケーションのエントリポイント
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 設定・コンフィグの読込
            Setting.Setting.LoadSetting();
            // A saved configuration file replaces the static instance; otherwise the existing
            // instance gets its defaults in place.
            if (File.Exists(Constant.ConfigFilePath))
            {
                HazardMapConfigEntity.Config = BaseEntity.Load<HazardMapConfigEntity>(Constant.ConfigFilePath);
            }
            else
            {
                HazardMapConfigEntity.Config.Default();
            }
            SinsuiConfig.Load(Constant.AppRootFolder);

            Application.Run(new MainForm());
        }
    }
}
