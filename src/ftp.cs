/*
 * Talks to an FTP update server with per-request credentials. Information downloads a text file
 * and appends its lines to the caller's list, returning "" on success or an error message.
 * downloadFile first asks for a file's size, then streams the whole file into memory while driving
 * a progress bar, and keeps the bytes in downloadData. Save_download_data writes those kept bytes
 * to a fixed local folder, so it must follow downloadFile on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Update_Software_v1
{
    /// <summary>
    /// 更新伺服器(FTP)的讀取與下載
    /// </summary>
    public class ftp
    {
        /// <summary>
        /// The trailing backslash matters, because file names are appended by plain concatenation.
        /// </summary>
        string updatePath = @"C:\Calverio_Update\";//下載檔案的存放目錄
        /// <summary>
        /// Starts empty, so saving before any download writes a zero-length file.
        /// </summary>
        byte[] downloadData = new byte[0];//最後下載的資料

        private FtpWebRequest createRequest(string uri, string method, string userName, string Password)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Credentials = new NetworkCredential(userName, Password);
            return request;
        }

        /// <summary>
        /// 讀取伺服器上的更新資訊
        /// </summary>
        /// <returns>成功時為空字串，否則為錯誤訊息</returns>
        public string Information(string hostIP, string userName, string Password, string infoPath, ref List<string> Data)
        {
            // Both checks return before any request is made. When both values are empty, the
            // user-name message wins.
            if (userName == "")
                return frmMain_update.Message[1];
            if (Password == "")
                return frmMain_update.Message[2];
            try
            {
                using (WebResponse response = createRequest(hostIP + infoPath, WebRequestMethods.Ftp.DownloadFile, userName, Password).GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    // Lines are appended, so anything already in Data stays in front of them.
                    while ((line = reader.ReadLine()) != null)
                        Data.Add(line);
                }
                return "";
            }
            catch (Exception ex)
            {
                // Every failure, including connection and login errors, comes back as text instead
                // of an exception.
                return ex.Message;
            }
        }

        /// <summary>
        /// 下載檔案，並以progressBar顯示進度
        /// </summary>
        public void downloadFile(string hostIP, string fileName, string userName, string Password, ref Label lblMsg, ProgressBar progressBar)
        {
            lblMsg.Text = "Downloading " + fileName + " ...";
            progressBar.Value = 0;
            Application.DoEvents();
            // The size comes from a separate GetFileSize request and is used only to scale the
            // progress bar.
            long size;
            using (WebResponse response = createRequest(hostIP + fileName, WebRequestMethods.Ftp.GetFileSize, userName, Password).GetResponse())
                size = response.ContentLength;

            using (MemoryStream data = new MemoryStream())
            using (WebResponse response = createRequest(hostIP + fileName, WebRequestMethods.Ftp.DownloadFile, userName, Password).GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                byte[] buffer = new byte[65536];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    data.Write(buffer, 0, count);
                    // The multiplication happens in long before the division. For example, with
                    // Maximum 100 and 32768 of 65536 bytes read, the value is 100*32768/65536 =
                    // 50.
                    int value = (int)(progressBar.Maximum * data.Length / size);
                    // Repainting and pumping messages only when the percentage changes keeps the
                    // loop from calling DoEvents for every buffer.
                    if (value != progressBar.Value)
                    {
                        progressBar.Value = value;
                        Application.DoEvents();//讓視窗可以回應(Cancel)
                    }
                }
                // downloadData is replaced only after the stream ends. Exceptions from either
                // request are not caught here and reach the caller.
                downloadData = data.ToArray();
            }
        }

        /// <summary>
        /// 將下載的資料存到更新目錄
        /// </summary>
        public void Save_download_data(ref Label lblMsg, string fileName)
        {
            // Overwrites any file of the same name, and needs the folder to exist already.
            File.WriteAllBytes(updatePath + fileName, downloadData);
            lblMsg.Text = fileName + " saved to " + updatePath;
            Application.DoEvents();
        }
    }
}
