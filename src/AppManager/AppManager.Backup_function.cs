/*
 * Builds the list of Steam accounts shown in comboBox1 and picks the current one. It clears
 * Main.profilesSteam, makes sure the CurrentSteamProfile registry value exists, and then, if the
 * Steam app check and the internet check pass, reads account numbers from the Steam registry keys.
 * For each account it asks the Steam Web API for a player summary and stores (persona name, steam
 * id) pairs. Entries with the same name are then collapsed. The combo box and avatar are filled
 * from that list. If the Steam app check fails, the controls are hidden and the "Steam" setting is
 * written as "False".
 */
using System;
using System.Data;
using AppManager.Helpers;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using AppManager.Base;
using System.Net.Http;

namespace AppManager
{
    public partial class AppManager : Form
    {
        /// <summary>
        /// Has no await, so it runs synchronously on the UI thread; any exception ends it silently
        /// through the empty catch, leaving the list and combo box as far as they got.
        /// </summary>
        private async void CheckSteamUsers() //Проверка пользователей стима
        {
            try
            {
                // Both are cleared first so that calling this again rebuilds the list instead of
                // appending to the old entries.
                if (Main.profilesSteam.Count != 0) Main.profilesSteam.Clear();
                if (comboBox1.Items.Count != 0) comboBox1.Items.Clear();

                // Creates CurrentSteamProfile as "0" on first run so the later reads of it and the
                // final selection always find a value.
                if (!RegWork.Exist(RegWork.RegistryMode.CurrentUser, true, true, "CurrentSteamProfile",
                    ""))
                {
                    RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "CurrentSteamProfile", "0",
                       "");
                }

                if (Main.ExistApps(Main.pSteam)) //Если приложение указанное в настройках, то...
                {
                    // Without internet nothing is fetched, so comboBox1 stays empty after the
                    // clear above.
                    if (Internet.IsOK()) //Проверка доступа к интернету
                    {
                        string responseFromServer = "";
                        // obj keeps the last parsed API response; the avatar shown below is read
                        // from it.
                        dynamic obj = "";

                        //Получаем всех пользователей в реестре
                        using (RegistryKey registryKey =
                            Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Valve\Steam\Users"))
                        {
                            if (registryKey != null)
                            {
                                // Each subkey name must parse as an Int64; a non-numeric name
                                // throws and the empty catch stops the whole scan.
                                string[] arrayProfiles = registryKey.GetSubKeyNames();
                                foreach (var profile in arrayProfiles)
                                {
                                    /*getting nickname from steam profile*/
                                    responseFromServer = Main.GetData(
                                        $@"http://api.steampowered.com/ISteamUser/GetPlayerSummaries/v0002/?key=YOUR_STEAM_API_KEY&steamids={Convert.ToInt64(profile) + 76561197960265728}");
                                    // A null response returns at once, so profiles already added
                                    // stay in Main.profilesSteam but are never put into comboBox1.
                                    if (responseFromServer == null) return;

                                    //Сериализуем JSON в объект
                                    obj = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<dynamic>(
                                        responseFromServer);

                                    // The steamid stored here comes from the API response, not
                                    // from the subkey; for example, subkey "22202" is sent as
                                    // 76561197960287930.
                                    Main.profilesSteam.Add((obj["response"]["players"][0]["personaname"],
                                        obj["response"]["players"][0]["steamid"]));
                                }

                                arrayProfiles = null;

                                // GroupBy on the persona name keeps only the first entry per name,
                                // so two accounts with the same name show as one.
                                Main.profilesSteam = Main.profilesSteam
                                    .GroupBy(x => x.Item1)
                                    .Select(x => x.First())
                                    .ToList();
                            }
                            else
                            {
                                //Регистрация текущего пользователя в программе, если пользователя нету в списке пользователей
                                using (RegistryKey activeProcessKey =
                                    Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Valve\Steam\ActiveProcess"))
                                {
                                    if (activeProcessKey != null)
                                    {
                                        // The Users key is missing here, so the account comes from
                                        // ActiveProcess\ActiveUser instead.
                                        string profNum = activeProcessKey?.GetValue("ActiveUser")?.ToString();

                                        // "0" is not used as an account number; the id already
                                        // stored in CurrentSteamProfile is queried as is, without
                                        // adding the offset.
                                        if (profNum == "0")
                                        {
                                            string storedProfile =
                                                RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "CurrentSteamProfile",
                                                    true, "");
                                            responseFromServer = Main.GetData(
                                                @"http://api.steampowered.com/ISteamUser/GetPlayerSummaries/v0002/?key=YOUR_STEAM_API_KEY&steamids=" +
                                                storedProfile);
                                            obj = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<dynamic>(
                                                responseFromServer);

                                            // Unlike the other branches, this keeps the stored id
                                            // as Item2 rather than the steamid from the response.
                                            Main.profilesSteam.Add((obj["response"]["players"][0]["personaname"],
                                                storedProfile));

                                            Main.profilesSteam = Main.profilesSteam
                                                .GroupBy(x => x.Item1)
                                                .Select(x => x.First())
                                                .ToList();


                                        }
                                        else
                                        {
                                            responseFromServer = Main.GetData(
                                                $@"http://api.steampowered.com/ISteamUser/GetPlayerSummaries/v0002/?key=YOUR_STEAM_API_KEY&steamids={Convert.ToInt64(profNum) + 76561197960265728}");

                                            //Сериализуем JSON в объект
                                            obj = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<dynamic>(
                                                responseFromServer);

                                            // The list was cleared at the start and this branch
                                            // adds once, so profilesSteam[0] on the next line is
                                            // this account.
                                            Main.profilesSteam.Add((obj["response"]["players"][0]["personaname"],
                                                obj["response"]["players"][0]["steamid"]));

                                            // Saves the resolved id so that later runs with
                                            // ActiveUser "0" or no ActiveProcess key can still
                                            // look this account up.
                                            RegWork.SetValue(RegWork.RegistryMode.CurrentUser, "CurrentSteamProfile",
                                                Main.profilesSteam[0].Item2, true, "");

                                        }

                                        profNum = null;


                                        Main.profilesSteam = Main.profilesSteam
                                            .GroupBy(x => x.Item1)
                                            .Select(x => x.First())
                                            .ToList();

                                    }
                                    else
                                    {
                                        // With no ActiveProcess key, only the stored
                                        // CurrentSteamProfile id is available; if it still holds
                                        // "0", the lookup depends on what the API returns for that
                                        // id.
                                        string storedProfile =
                                            RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "CurrentSteamProfile",
                                                true, "");
                                        responseFromServer = Main.GetData(
                                            @"http://api.steampowered.com/ISteamUser/GetPlayerSummaries/v0002/?key=YOUR_STEAM_API_KEY&steamids=" +
                                            storedProfile);
                                        obj = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<dynamic>(
                                            responseFromServer);

                                        Main.profilesSteam.Add((obj["response"]["players"][0]["personaname"],
                                            obj["response"]["players"][0]["steamid"]));

                                        Main.profilesSteam = Main.profilesSteam
                                            .GroupBy(x => x.Item1)
                                            .Select(x => x.First())
                                            .ToList();
                                    }


                                }

                            }
                        }
                        if (comboBox1.Items.Count == 0)
                        {
                            // Combo items hold persona names only; the steam id for a name is
                            // found again through Main.profilesSteam.
                            foreach (var profile in Main.profilesSteam)
                            {
                                comboBox1.Items.Add(profile.Item1);
                            }
                            pb_steamicon.Visible = true;
                            // The avatar is the one from the last response parsed, which in the
                            // Users loop is the last account fetched, not necessarily the selected
                            // one.
                            pb_steamicon.ImageLocation = $@"{obj["response"]["players"][0]["avatar"]}";
                            // When no account's id equals the stored CurrentSteamProfile (for
                            // example, while it still holds "0"), the first account is selected.
                            comboBox1.Text = Main.profilesSteam
                                .Where(x => x.Item2 == RegWork.GetValue(RegWork.RegistryMode.CurrentUser, "CurrentSteamProfile", true, ""))
                                .DefaultIfEmpty(Main.profilesSteam[0]).First().Item1;
                        }
                    }

                }
                else
                {
                    // When the configured Steam app is not found, the account picker and icon are
                    // hidden.
                    comboBox1.Visible = false;
                    pb_steamicon.Visible = false;

                    // The "Steam" setting is recorded as "False" on each call that takes this
                    // branch.
                    RegWork.Create(RegWork.RegistryMode.CurrentUser, true, true, "Steam",
                        "False");
                }

            }
            catch (Exception)
            {
            }

        }
    }
}
