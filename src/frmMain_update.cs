/*
 * Checks an FTP server for a newer build of an installed program and, if the user agrees, replaces
 * the installed copy. On load, showConnectMsg reads the local Update.set settings and fetches an
 * information file. It parses that file's key=value lines into ftpInfomation and compares versions
 * to decide whether to offer the update. The Update button then downloads a setup program and the
 * MSI, kills running copies and backs up the program folder. It then uninstalls by product code,
 * runs setup, restores or archives the backup and launches the new executable. The static pcPath
 * and pcInstall fields carry settings from the load step into the static uninstall helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Management;
using Microsoft.VisualBasic.Devices;

namespace Update_Software_v1
{
    public partial class frmMain_update : Form
    {
        /// <summary>
        /// Holds the values parsed from the remote information file. Because ftpInfomation is a
        /// struct field, Initialize is called on the field itself before each parse, so values from
        /// an earlier check never leak into a new one.
        /// </summary>
        public struct ftpInfo {

            public string FinalVersion;
            public string ProjectName;
            public string MSI;
            public string exePath;
            public string PlacedDate;
            public void Initialize(){
                this.FinalVersion = "";
                this.ProjectName = "";
                this.MSI = "";
                this.exePath = "";
                this.PlacedDate = "";
            }
        }

        string path = Application.StartupPath + "\\Upate.set";
        /// <summary>
        /// Static so that the static UninstallByProductCode can read the install path loaded from
        /// Update.set; it must be set by showConnectMsg before the update runs.
        /// </summary>
        private static string pcPath = "";
        /// <summary>
        /// Names the server subfolder under Update/ that both downloads come from; the Update
        /// branch falls back to ZAC when it is empty.
        /// </summary>
        private static string pcInstall = "";
        /// <summary>
        /// Process name used to find and kill running copies before uninstalling; it is also shown
        /// in the "newest version" message.
        /// </summary>
        string pcProject = "";
        /*設定資料*/
        string infoPath = "Infomation.txt";
        string hostIP = "ftp://updates.example/fw/software/";
        string userName = "AutoUpdate";
        string Password = "<FTP_PASSWORD>";
        /// <summary>
        /// Looked up by position: 0 is the dialog caption, 4 the checking text, 5 the connection
        /// error, 6 the confirmation question and 7 the newer-version prefix, so reordering the
        /// entries changes every message shown.
        /// </summary>
        public static string[] Message = { "System Message",
                                           "Please enter UserName ...",
                                           "Please enter Password ...",
                                           "currently the newest version available",
                                           "Checking to updates....",
                                           "an error occurred in retrieving update information;are you connected to the internet? plase try again later.",
                                           "Are you sure want to update it ?",
                                           "Now have available newest version"};

        private List<string> ftpListDate = new List<string>(); 
        ftpInfo ftpInfomation = new ftpInfo();
        /// <summary>
        /// The update sequence checks this after the downloads and after killing processes, and
        /// returns there when it is true; the Cancel branch sets it and the Update branch clears
        /// it.
        /// </summary>
        bool JumpApp = false;       
        /*設定資料 End*/
        public frmMain_update()
        {
            InitializeComponent();

            // Shrinks the window so only the message, bar and button show; changeView later grows
            // it by 30 pixels when an update is offered.
            Width = 395;
            Height = 130;
            progressBar.Value = 1;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ftp ftpClass = new ftp();
            Process[] allProcesses;//要砍的列程
                
                // The button caption doubles as state: it reads Cancel until showConnectMsg finds
                // a newer version and relabels it Update, so the caption text selects the branch.
                switch (btnCancel.Text)
                {
                    case "Cancel":
                        JumpApp = true;
                        this.Close();
                        break;
                    case "Update":
                        DialogResult result = MessageBox.Show(Message[6], Message[0], MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            JumpApp = false;
                            // Relabels the button before the long sequence starts, so a later
                            // click is handled by the Cancel branch instead of starting the update
                            // again.
                            btnCancel.Text = "Cancel";
                            // The update runs only when this local folder exists; otherwise
                            // confirming does nothing. install later runs setup.exe from this same
                            // folder, since Windows paths ignore case.
                            if (Directory.Exists(@"C:\Calverio_Update"))
                            {  
                                if (pcInstall == "")
                                    pcInstall = "ZAC";//預設值  

                                //---------下載Update Software--------//
                                ftpClass.downloadFile(hostIP,"Update/" + pcInstall + "/setup.exe", userName, Password, ref lblMsg, progressBar);
                                ftpClass.Save_download_data(ref lblMsg,"setup.exe");
                                //---------下載Update Software--------//
                                //---------下載要更新程式--------//
                                ftpClass.downloadFile(hostIP, "Update/" + pcInstall + "/" + ftpInfomation.MSI, userName, Password, ref lblMsg, progressBar);
                                ftpClass.Save_download_data(ref lblMsg, ftpInfomation.MSI);
                                //---------下載要更新程式--------//

                                //------------有變更Title列-------//
                                if (JumpApp) return;                                
                                // Kills every running process named pcProject and waits for each
                                // to exit, so the backup copy and uninstall do not meet files held
                                // open by the program.
                                allProcesses = Process.GetProcessesByName(pcProject);
                                foreach (Process process in allProcesses)
                                {

                                    process.Kill();
                                    process.WaitForExit();
                                }
                                //------------有變更Title列End----//
                                if(JumpApp) return;

                                WindowState = FormWindowState.Minimized;

                                //-----------------Uninstall----------------//
                                string ProductCode = GetProductCode(ftpInfomation.ProjectName);              
                                // GetProductCode matches the registry DisplayName against the
                                // Remove Project value; if none matches, the empty code fails
                                // Guid.TryParse, so the folder is still backed up but msiexec is
                                // skipped. install then restores the backup, and execute must come
                                // last because it closes the form.
                                UninstallByProductCode(ProductCode);
                                //-----------------Uninstall End----------------//
                                //1.準備更新，先備份
                                //2.依照64位元產生方式，下在不同路徑
                                install();

                                //1.有判斷版本時，進入程式大都發生不同的功能
                                //2.設定版本的標籤，不設定，直接執行程式
                                //3.依照64位元產生方式
                                execute();                              
                            }       
                        } 
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// The version check runs during Load on the UI thread; showConnectMsg calls
        /// Application.DoEvents before the network request so queued window messages are handled
        /// first.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            showConnectMsg();
        }

        /// <summary>
        /// 取得程式檔案版本號
        /// </summary>
        /// <param name="file_path">檔案路徑</param>
        /// <returns>檔案版本號</returns>
        private string Get_ApplicationVersion(string file_path)
        {
            // Loads the file as an assembly and parses the version out of its full display name; a
            // file that is not a .NET assembly makes LoadFile throw.
            string fn = Assembly.LoadFile(file_path).FullName;
            AssemblyName an = new AssemblyName(fn);
            return an.Version.ToString();
        }

        private void Get_ApplicationNewestVersion()
        {
        }
       
        private void showConnectMsg()
        {
            ftpListDate.Clear();
            ftpInfomation.Initialize();
            string pcVersion = "";//目前版本
            pcProject = "";//專案名稱
            pcPath = "";//安裝位置
            bool bolEnable = false;
            string sectionName = "CALVERIO";//section名稱  
            string file_path = Application.StartupPath + "\\Update.set";
            List<string> Data = new List<string>();
            ftp ftpClass = new ftp();

            if (File.Exists(file_path))
            {
                pcInstall = Config.ContentReader(sectionName, "Install", "", file_path);
                pcProject = Config.ContentReader(sectionName, "ProjectName", "", file_path);
                pcVersion = Config.ContentReader(sectionName, "Version", "9.9.9.9", file_path);
                pcPath = Config.ContentReader(sectionName, "Path", "", file_path);
            }
            Application.DoEvents();//應用程式處理所有在隊列中的Windows消息。
            lblMsg.Text = Message[4];          
            // Data receives the fetched text, and any non-empty return string counts as failure:
            // the bar is hidden, the title and error text are moved into view, and the method
            // stops before parsing.
            string Validation = ftpClass.Information(hostIP, userName, Password, infoPath,ref Data);
            if (Validation.Length > 0)
            {
                progressBar.Visible = false;
                lblMsg.Top += 30;
                lblTitleMsg.Left = 5;
                lblMsg.Text = Message[5];//an error occurred in retrieving update information;are you connected to the internet? plase try again later.
                btnCancel.Top += 10;
                Height += 15;
                lblTitleMsg.Text = "Update Error !!";
                return;
            }

            //取得狀態

            for (int i = 0; i < Data.Count; i++)
            {
                string[] tempInfo;
                //\r\n
                string[] infoLines = Data[i].Split(new string[] { "\r\n" }, StringSplitOptions.None);
                foreach (string info in infoLines)
                {

                    tempInfo = info.Split('=');

                    switch (tempInfo[0].Trim())
                    {
                        case "Version"://[0.0.0.1]
                            tempInfo[1] = tempInfo[1].Trim().Replace('[', ' ');
                            ftpInfomation.FinalVersion = tempInfo[1].Trim().Replace(']', ' ');
                            break;
                        case "Remove Project"://CALVERIO SERVER CDC OEM
                            ftpInfomation.ProjectName = tempInfo[1].Trim();
                            break;
                        case "Install Project"://calverio_ceSdkEx_v1.1.29.1.msi
                            ftpInfomation.MSI = tempInfo[1].Trim();
                            break;
                        case "Execute App patch":
                            ftpInfomation.exePath = tempInfo[1].Trim();
                            break;
                        case "Placed Date":
                            ftpInfomation.PlacedDate = tempInfo[1].Trim();
                            break;
                    }

                    
                }               
            }
            //取得狀態 End

            //與進入程式的版本做比較
            bolEnable = false;
            string[] updateVersion = getVersionParts(ftpInfomation.FinalVersion);


            string[] AppVersion = getVersionParts(pcVersion);//pcVersion
            // Scales the last version part by its digit count: "25" gives 25 / 10^1 = 2.5, and "3"
            // gives 3 / 10^0 = 3. The trailing space left by the bracket stripping counts as a
            // digit here.
            double updateLastVer = double.Parse(updateVersion[updateVersion.Length - 1]) / Math.Pow(10, updateVersion[updateVersion.Length - 1].Length - 1);//2.0當前的版本
            double AppLastVer = double.Parse(AppVersion[AppVersion.Length - 1]) / Math.Pow(10, AppVersion[AppVersion.Length - 1].Length - 1);//進入程式的版本
            for (int i = 0; i < 4; i++)
            {
                if (int.Parse(updateVersion[i]) != int.Parse(AppVersion[i]))
                {
                    if (int.Parse(updateVersion[i]) < int.Parse(AppVersion[i]))//正在更新版本<進入程式版本
                        bolEnable = false;
                    else if (int.Parse(updateVersion[i]) > int.Parse(AppVersion[i]))//正在更新版本>進入程式版本
                        bolEnable = true;
                    break;
                }
                if (i == 4 && updateLastVer != AppLastVer)
                {


                    if (updateLastVer < AppLastVer)
                        bolEnable = false;
                    else
                        bolEnable = true;

                }
            }
            //-----------------------有需要升級------------------------//
            if (bolEnable)//true
            {
                // changeView(true) moves the title into view and pushes the message, bar and
                // button down 30 pixels. The bar changes from marquee to continuous at 0, so it
                // can show a fill level during the downloads.
                changeView(true);
                lblMsg.Text = Message[7] + " [" + ftpInfomation.FinalVersion + "]\r\n" + Message[6];
                progressBar.Style = ProgressBarStyle.Continuous;
                progressBar.Value = 0;
                btnCancel.Text = "Update";
            }
            else
            {//-----------------------沒有需要升級------------------------//
                lblMsg.Text = pcProject + " is currently the newest version";
                progressBar.Visible = false;

            }
        }

               

        /// <summary>
        /// 版本號拆成四碼，缺少的部分以0補上
        /// </summary>
        private static string[] getVersionParts(string version)
        {
            // Splits on dots, turns blank parts into "0" and pads to at least four parts: "2.1"
            // gives 2,1,0,0 and "" gives 0,0,0,0. Longer versions keep every part. Non-blank parts
            // are not trimmed, so callers rely on the parsers accepting surrounding spaces.
            List<string> parts = version.Split('.').Select(part => part.Trim() == "" ? "0" : part).ToList();
            while (parts.Count < 4)
                parts.Add("0");
            return parts.ToArray();
        }

        /// <summary>
        /// 得到指定的Uninstall String信息
        /// </summary>
        /// <param name="displayName">DisplayName信息</param>
        /// <returns>Uninstall String</returns>
        private static string GetProductCode(string displayName)
        {
            // Scans the uninstall registry subkeys for a DisplayName that equals displayName
            // exactly. It returns the text between the first '{' and '}' of that key's
            // UninstallString, so "MsiExec.exe /X{GUID}" yields "GUID". With no match it returns
            // an empty string.
            string productCode = string.Empty;
            string UninstallKeyPath = "";
           
            // A 64-bit address width selects the Wow6432Node view, where 32-bit installers
            // register; any other answer, including the empty string returned on WMI failure,
            // selects the native key.
            if (Distinguish64or32System() != "64")
            {
                UninstallKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                
            
            }else{
                UninstallKeyPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            }
             
            RegistryKey hkml = Registry.LocalMachine;
            

            RegistryKey rk = hkml.OpenSubKey(UninstallKeyPath, true);

            foreach (string skName in rk.GetSubKeyNames())
            {
                RegistryKey sk = rk.OpenSubKey(skName);

                try
                {
                    // Subkeys lacking DisplayName or UninstallString throw here and are skipped by
                    // the empty catch, so the scan continues with the next subkey.
                    string strDisplayName = sk.GetValue("DisplayName").ToString();
                    if (strDisplayName == displayName)
                    {
                        string UninstallString = sk.GetValue("UninstallString").ToString();
                        string[] result = UninstallString.Split(new char[] { '{','}'});
                        productCode = result[1];
                        rk.Close();
                        return productCode;
                    }
                       
                }
                catch
                {
                }
                finally
                {
                    // The finally also runs on the return path, so the matching subkey is closed
                    // as well.
                    if (sk != null)
                        sk.Close();
                }
            }
            rk.Close();
            return productCode;
        }
        
        /// <summary>
        /// 辨別為64位元/32位元作業系統
        /// </summary>
        /// <returns> 64位元/32位元</returns>
        private static string Distinguish64or32System()
        {
            // Queries WMI for the processor AddressWidth and returns the last value seen as text,
            // normally "64" or "32". On any failure it writes to the console and returns an empty
            // string. Callers comparing with "64" then take their non-64 branch, and execute,
            // which compares with "32", skips its path rewrite.
            try
            {
                string addressWidth = string.Empty;
                ConnectionOptions oConn = new ConnectionOptions();
                ManagementScope ms = new ManagementScope("\\\\localhost", oConn);
                ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");    // 64 or 32
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(ms, oQuery);
                ManagementObjectCollection moc = moSearcher.Get();      
                foreach (ManagementObject mo in moc)
                {
                    addressWidth = mo["AddressWidth"].ToString();
                }
                moc.Dispose();
                moSearcher.Dispose();
                return addressWidth;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return string.Empty;
            }
        }
        /// <summary>
        /// 反安裝
        /// </summary>
        /// <param name="productCode">UninstallString</param>
        private static void UninstallByProductCode(string productCode)
        {


            // Backs up the program folder before uninstalling. On 64-bit it uses the directory of
            // pcPath; otherwise "Program Files (x86)" is rewritten to "Program Files", the folder
            // 32-bit Windows uses. For example, C:\Program Files (x86)\App\app.exe gives
            // C:\Program Files\App. Any earlier backup is deleted first, so the copy holds only
            // the current install.
            if (Distinguish64or32System() == "64")
            {
                if (Directory.Exists(getFilePath(pcPath, 2)))//程式目錄是否存在
                {
                    Computer csBackUp = new Computer();

                    if (Directory.Exists(@"C:\CALVERIO Backup\"))
                        Directory.Delete(@"C:\CALVERIO Backup\", true);
                    csBackUp.FileSystem.CopyDirectory(getFilePath(pcPath, 2), @"C:\CALVERIO Backup\", true);
                }

            }
            else
            {
                string pcPath32 = pcPath.Replace(@"Program Files (x86)", @"Program Files");
                if (Directory.Exists(getFilePath(pcPath32, 2)))
                {
                    Computer csBackUp = new Computer();
                    if (Directory.Exists(@"C:\CALVERIO Backup\"))
                        Directory.Delete(@"C:\CALVERIO Backup\", true);
                    csBackUp.FileSystem.CopyDirectory(getFilePath(pcPath32, 2), @"C:\CALVERIO Backup\", true);
                }
            }

            Guid productGuid;
            // Only a parseable GUID reaches msiexec. Guid.ToString gives the hyphenated form
            // without braces, so the braces are added back for "/x{...} /passive". ProcessRun
            // waits for the uninstall to finish.
            if (Guid.TryParse(productCode, out productGuid))
                ProcessRun("msiexec.exe", "/x{" + productGuid.ToString() + "} /passive");//反安裝            
        }

        /// <summary>
        /// Runs setup.exe passively and waits for it, then handles the backup taken by
        /// UninstallByProductCode. If the new executable's folder equals the old install folder,
        /// the backup is archived under that folder's Backup subfolder. Otherwise it is copied back
        /// into the old folder. Nothing happens unless both the old folder and the backup exist,
        /// and the temporary backup is removed after either copy.
        /// </summary>
        private void install()
        {
            ProcessRun("cmd.exe", "/c c:\\CALVERIO_Update\\setup.exe /passive");//安裝update software

            // A bracketed year_month_day_hourminutesecond stamp names the archive folder, so each
            // run archives into a new folder unless two runs fall in the same second.
            string strDate = DateTime.Now.ToString("[yyyy_MM_dd_HHmmss]");
            if (Distinguish64or32System() == "64")
            {
                if (Directory.Exists(getFilePath(pcPath, 2)) && Directory.Exists(@"C:\CALVERIO Backup"))//原本的路徑有該程式                       
                {
                    if (getFilePath(ftpInfomation.exePath, 2) == getFilePath(pcPath, 2))
                    {
                        Directory.CreateDirectory(getFilePath(ftpInfomation.exePath, 2) + @"\Backup\");
                        Computer csBack = new Computer();
                        csBack.FileSystem.CopyDirectory(@"C:\CALVERIO Backup\", getFilePath(ftpInfomation.exePath, 2) + @"\Backup\" + strDate, true);
                        Directory.Delete(@"C:\CALVERIO Backup\", true);
                    }
                    else
                    {
                        Directory.CreateDirectory(getFilePath(pcPath, 2));
                        Computer csBack = new Computer();
                        csBack.FileSystem.CopyDirectory(@"C:\CALVERIO Backup\", getFilePath(pcPath, 2), true);
                        Directory.Delete(@"C:\CALVERIO Backup\", true);
                    }
                }
            }
            else //必須將路徑換到32位元
            {
               string  pcPath32 = pcPath.Replace(@"Program Files (x86)", @"Program Files");
                if (Directory.Exists(getFilePath(pcPath32, 2)) && Directory.Exists(@"C:\CALVERIO Backup"))//原本的路徑有該程式                       
                {
                   // The remote executable path is rewritten the same way as pcPath32, so both
                   // folders are compared in the 32-bit layout.
                   string exePath32 = ftpInfomation.exePath.Replace(@"Program Files (x86)", @"Program Files"); 
                    if (getFilePath(exePath32, 2) == getFilePath(pcPath32, 2))
                    {
                        Directory.CreateDirectory(getFilePath(exePath32, 2) + @"\Backup\");
                        Computer csBack = new Computer();
                        csBack.FileSystem.CopyDirectory(@"C:\CALVERIO Backup\", getFilePath(exePath32, 2) + @"\Backup\" + strDate, true);
                        Directory.Delete(@"C:\CALVERIO Backup\", true);
                    }
                    else
                    {
                        Directory.CreateDirectory(getFilePath(pcPath32, 2));
                        Computer csBack = new Computer();
                        csBack.FileSystem.CopyDirectory(@"C:\CALVERIO Backup\", getFilePath(pcPath32, 2), true);
                        Directory.Delete(@"C:\CALVERIO Backup\", true);
                    }
                }
            }
        }


        /// <summary>
        /// Applies the same x86 path rewrite on 32-bit systems and launches the new executable only
        /// if that file exists. It then closes the main form in either case, which ends
        /// Application.Run and the program.
        /// </summary>
        private void execute()
        {
            if (Distinguish64or32System() == "32")
            {
                ftpInfomation.exePath = ftpInfomation.exePath.Replace(@"Program Files (x86)", @"Program Files");
            }
             if (File.Exists(ftpInfomation.exePath))
            {
                Process.Start(ftpInfomation.exePath);
            }         
            this.Close();


        }
        /// <summary>
        /// CMD command line
        /// </summary>
        /// <param name="runProcess">cmd.exe</param>
        /// <param name="commend"> command</param>
        private static void ProcessRun(string runProcess, string commend)
        {

            // Starts the program without a window, with its streams redirected, and blocks until
            // it exits. This blocking keeps the uninstall, setup and restore steps strictly in
            // order.
            Process proc = new Process();
            proc.StartInfo.FileName = runProcess;//指定將要啟動cmd.exe
            proc.StartInfo.Arguments = commend;
            proc.StartInfo.UseShellExecute = false; //指定是否使用外部的外殼啟動該進程。
            proc.StartInfo.RedirectStandardInput = true; //指定是否應從流讀取為進程的輸入。
            proc.StartInfo.RedirectStandardOutput = true; //指定是否寫入一個流，進程的輸出。
            proc.StartInfo.RedirectStandardError = true;//指定是否寫入一個流，進程的錯誤輸出。
            proc.StartInfo.CreateNoWindow = true;
            proc.Start();//開啟外部程序實體
            proc.WaitForExit();//等待物件關聯的進程退出。
            proc.Close();//釋放關聯於這個 Component 的所有資源
        }

        //string filePath:string mode:int
        //mode=0:GetFullPath
        //mode=1:GetPathRoot
        //mode=2:GetDirectoryName
        //mode=3:GetFileName
        //mode=4:GetFileNameWithoutExtension
        //mode=5:GetExtension
        //mode=6:ChangeExtension//
        //mode=7:Combine
        //mode=8:GetTempPath
        //mode=9:GetTempFileName
        //mode=10:GetRandomFileName
        public static string getFilePath(string filePath, int mode)
        {
            // Maps a mode number to one System.IO.Path call; this form only calls mode 2, which
            // returns the directory, e.g. C:\App\app.exe gives C:\App. Unknown modes return the
            // input unchanged, and modes 6 and 7 use a fixed "txt" extension and a fixed
            // path1\path2 suffix.
            switch (mode)
            {
                case 0:
                    filePath = Path.GetFullPath(filePath);
                    break;
                case 1:
                    filePath = Path.GetPathRoot(filePath);
                    break;
                case 2:
                    filePath = Path.GetDirectoryName(filePath);
                    break;
                case 3:
                    filePath = Path.GetFileName(filePath);
                    break;
                case 4:
                    filePath = Path.GetFileNameWithoutExtension(filePath);
                    break;
                case 5:
                    filePath = Path.GetExtension(filePath);
                    break;
                case 6:
                    filePath = Path.ChangeExtension(filePath, "txt");
                    break;
                case 7:
                    filePath = Path.Combine(filePath, @"path1\path2");
                    break;
                case 8:
                    filePath = Path.GetTempPath();
                    break;
                case 9:
                    filePath = Path.GetTempFileName();
                    break;
                case 10:
                    filePath = Path.GetRandomFileName();
                    break;
                default:
                    break;
            }
            return filePath;
        }        
        private void changeView (bool title)
        {
            // lblTitleMsg starts at x=315 in a 316-pixel-wide panel, so it stays off-view until
            // moved to 5. The false branch moves it back there and shifts the other controls up
            // again.
            if (title == true)
            {
                //隱藏部分
                lblTitleMsg.Left = 5;//337-->5
                lblMsg.Top = lblMsg.Top + 30;
                btnCancel.Top = btnCancel.Top + 30;
                progressBar.Visible = true;
                progressBar.Top = progressBar.Top + 30;
                Height = Height + 30;
            }
            else
            {
                //隱藏部分
                lblTitleMsg.Left = 315;
                lblMsg.Top = lblMsg.Top - 30;
                btnCancel.Top = btnCancel.Top - 20;
                progressBar.Visible = false;
                progressBar.Top = progressBar.Top - 30;
                Height = Height - 30;
            }
        }       
        public string Component_Version()
        {
            // Reads the running executable's version the same way Get_ApplicationVersion does, by
            // loading it and parsing the assembly full name.
            AssemblyName an = new AssemblyName(System.Reflection.Assembly.LoadFile(Application.ExecutablePath).FullName);
            return an.Version.ToString();
        }
        public string Component_Version(string path)
        {
            AssemblyName an = new AssemblyName(System.Reflection.Assembly.LoadFile(path).FullName);
            return an.Version.ToString();
        }
    }
}
