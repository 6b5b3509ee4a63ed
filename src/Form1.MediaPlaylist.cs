/*
 * Manages the media playlist of the main form: files are picked, converted into a JPG under the
 * (temp) folder, listed in mediaList and mirrored to a data table through dataTableaddRow,
 * dataTableRefresh and dataTableChangeValue. TD820DownloadTotalSize holds the running byte total
 * of listed files; the add, delete and clear handlers update it and toggle the add and download
 * buttons at the 128 MB limit. Duration edits apply only to picture entries. The download handler
 * reads the device's file list over a serial port, builds an argument list of files to send and to
 * keep, and passes it to mediaDownload_bgWorker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using StringTable;
using FFmpeg.NET;
using VFD_Setup.Properties;
using Console = System.Console;
using File = System.IO.File;
using MessageBox = System.Windows.Forms.MessageBox;
using Timer = System.Windows.Forms.Timer;

namespace VFD_Setup
{
	public partial class Form1 : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mediaAdd_click(object sender, EventArgs e)
		{
			// The last folder used is stored in settings so the next dialog reopens there; if it
			// is unset or gone, the application folder is used instead.
			OpenFileDialog openDialog = new OpenFileDialog();

			if (Settings.Default.mediaOFdPath != null && Directory.Exists(Settings.Default.mediaOFdPath))
			{
				openDialog.InitialDirectory = Settings.Default.mediaOFdPath;
			}
			else
			{
				openDialog.InitialDirectory = Application.StartupPath;
			}

			// The filter choice depends on whether the ffmpeg executable exists at
			// FC_FileName.ffmpegPath.
			if (File.Exists(FC_FileName.ffmpegPath))
				openDialog.Filter = 환영합니다.msgs[182];
			else
				openDialog.Filter = 환영합니다.msgs[183];

			openDialog.Title = 환영합니다.msgs[184];
			openDialog.ShowDialog();

			// Files already inside the temp folder are refused; an empty FileName after a
			// cancelled dialog contains nothing and falls through to the length check.
			if (openDialog.FileName.Contains(FC_FileName.tempFolder))
			{
				MessageBox.Show(환영합니다.msgs[185]);
			}
			else
			{
				if (openDialog.FileName.Length > 0)
				{
					Settings.Default.mediaOFdPath = Path.GetDirectoryName(openDialog.FileName);
					Settings.Default.Save();
					string baseName = Path.GetFileNameWithoutExtension(openDialog.FileName);

					// The extJpg/extGif check routes to the picture dialog, which yields one JPG
					// with a default duration of 7; other files go through the video dialog, which
					// reports the duration and size. Each row is named by its path under (temp).
					if (openDialog.SafeFileName.ToUpper().Contains(FC_FileName.extJpg) || openDialog.SafeFileName.ToUpper().Contains(FC_FileName.extGif))
					{
						if (!Directory.Exists(FC_FileName.tempFolder))
						{
							Directory.CreateDirectory(FC_FileName.tempFolder);
						}

						string outputname = "";

						// If (temp)\name\switch.jpg is taken, numbered subfolders 1 through 98 are
						// probed in order and the first free one is used, e.g. name\1\switch.jpg,
						// then name\2\switch.jpg.
						if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\(temp)\\" + baseName + "\\switch.jpg"))
						{
							for (int i = 1; i < 99; i++)
							{
								if (!File.Exists(System.Windows.Forms.Application.StartupPath + "\\(temp)\\" + baseName + "\\" + i.ToString() + "\\switch.jpg"))
								{
									outputname = System.Windows.Forms.Application.StartupPath + "\\(temp)\\" + baseName + "\\" + i.ToString() + "\\switch.jpg";
									break;
								}
							}

						}
						else
						{
							outputname = System.Windows.Forms.Application.StartupPath + "\\(temp)\\" + baseName + "\\switch.jpg";
						}

						Point p = new Point(this.Location.X + 10, this.Location.Y + 50);
						F_PictureConfigForm newFm = new F_PictureConfigForm(openDialog.FileName, baseName, p, Model_CB.SelectedItem.ToString());
						newFm.StartPosition = FormStartPosition.Manual;
						newFm.ShowInTaskbar = false;
						var r = newFm.ShowDialog();
						if (r == DialogResult.OK)
						{
							var convertJpg = newFm.returnPicture;
							convertJpg.SaveJPG100(outputname);
							FileInfo file_result = new FileInfo(outputname);
							ListViewItem item = new ListViewItem((mediaList.Items.Count + 1).ToString());
							// The stored name is the path relative to the temp folder;
							// mediaDel_click and mediaClear_click rebuild the full path by
							// prefixing (temp)\.
							item.SubItems.Add(outputname.Substring(FC_FileName.tempFolder.Length + 1));
							item.SubItems.Add("7");
							item.SubItems.Add(file_result.Length.ToString());
							item.SubItems.Add("Waiting");
							TD820DownloadTotalSize += file_result.Length;
							// Integer division by 1048576 shows whole MiB, so 5,000,000 bytes
							// displays as 4 MB; 134217728 is 128 MiB, matching the /128MB label.
							LB_tlsize.Text = (TD820DownloadTotalSize / 1048576) + " MB";
							if (TD820DownloadTotalSize >= 134217728)
							{
								Bt_mediaAddbtn.Enabled = false;
								Bt_mediaDwnBtn.Enabled = false;
								LB_tlsize.ForeColor = Color.Red;
							}
							mediaList.BeginUpdate();
							mediaList.Items.Add(item);
							mediaList.EndUpdate();
							dataTableaddRow(item.SubItems[0].Text, item.SubItems[1].Text,
								item.SubItems[2].Text, item.SubItems[3].Text);
							// The bitmap from the dialog is disposed only after it has been saved
							// to disk.
							newFm.returnPicture.Dispose();
						}
					}
					else
					{
						if (!Directory.Exists(FC_FileName.tempFolder))
						{
							Directory.CreateDirectory(FC_FileName.tempFolder);
						}

						string outputname = "";

						if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\(temp)\\" + baseName + "\\output.jpg"))
						{
							for (int i = 1; i < 99; i++)
							{
								if (!File.Exists(System.Windows.Forms.Application.StartupPath + "\\(temp)\\" + baseName + "\\" + i.ToString() + "\\output.jpg"))
								{
									outputname = System.Windows.Forms.Application.StartupPath + "\\(temp)\\" + baseName + "\\" + i.ToString() + "\\output.jpg";
									break;
								}
							}

						}
						else
						{
							outputname = System.Windows.Forms.Application.StartupPath + "\\(temp)\\" + baseName + "\\output.jpg";
						}
						// Creates the base or numbered folder before the video dialog writes
						// output.jpg into it.
						Directory.CreateDirectory(outputname.Remove(outputname.LastIndexOf('\\')));

						Point p = new Point(this.Location.X + 10, this.Location.Y + 50);
						F_VideoConfigForm newFm = new F_VideoConfigForm(openDialog.FileName, baseName, outputname, p);
						newFm.StartPosition = FormStartPosition.Manual;
						newFm.ShowInTaskbar = false;
						var r = newFm.ShowDialog();
						if (r == DialogResult.OK)
						{
							ListViewItem item = new ListViewItem((mediaList.Items.Count + 1).ToString());
							item.SubItems.Add(outputname.Substring(FC_FileName.tempFolder.Length + 1));
							item.SubItems.Add(newFm.returnTotalDuration);
							item.SubItems.Add(newFm.returnOutputLength);
							item.SubItems.Add("Waiting");
							mediaList.BeginUpdate();
							mediaList.Items.Add(item);
							mediaList.EndUpdate();
							dataTableaddRow(item.SubItems[0].Text, item.SubItems[1].Text,
								item.SubItems[2].Text, item.SubItems[3].Text);
							// Unlike the picture branch, the size comes from the dialog's reported
							// length string rather than from the file on disk.
							TD820DownloadTotalSize += Convert.ToInt32(newFm.returnOutputLength);
							LB_tlsize.Text = (TD820DownloadTotalSize / 1048576) + " MB";
							if (TD820DownloadTotalSize >= 134217728)
							{
								Bt_mediaAddbtn.Enabled = false;
								Bt_mediaDwnBtn.Enabled = false;
								LB_tlsize.ForeColor = Color.Red;
							}
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mediaDel_click(object sender, EventArgs e)
		{
			if (mediaList.SelectedItems.Count == 0)
			{
				return;
			}

			string tempp = Application.StartupPath + "\\(temp)\\";
			// Only the first selected entry is removed; its file size is subtracted only if the
			// file still exists.
			FileInfo deleteResult = new FileInfo(tempp + mediaList.SelectedItems[0].SubItems[1].Text);
			string portName = COMselect_CB.Text.Split(' ')[0];
			int baudRate = ByteConverter.ToInt(Baudselect_CB.Text);

			string deletemsg = "media" + mediaList.SelectedItems[0].SubItems[1].Text;
			if (deleteResult.Exists)
			{
				TD820DownloadTotalSize -= deleteResult.Length;
			}

			LB_tlsize.Text = (TD820DownloadTotalSize / 1048576) + " MB";
			if (TD820DownloadTotalSize >= 134217728)
			{
				Bt_mediaAddbtn.Enabled = false;
				Bt_mediaDwnBtn.Enabled = false;
				LB_tlsize.ForeColor = Color.Red;
			}
			else
			{
				Bt_mediaAddbtn.Enabled = true;
				Bt_mediaDwnBtn.Enabled = true;
				LB_tlsize.ForeColor = Color.Black;
			}

			if (deleteResult.Exists)
			{
				File.Delete(deleteResult.FullName);
			}

			mediaList.BeginUpdate();
			mediaList.Items.RemoveAt(mediaList.SelectedItems[0].Index);
			// Renumbers column 0 so positions stay 1..n after the removal, then the data table is
			// rebuilt from the list.
			for (int j = 0; j < mediaList.Items.Count; ++j)
				mediaList.Items[j].SubItems[0].Text = (j + 1).ToString();
			mediaList.EndUpdate();

			dataTableRefresh(mediaList);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mediaDeleteFile(CSerial serial, string filePath)
		{
			// Builds a frame after the "M:" prefix: a length byte equal to the UTF-8 path length
			// plus one, the path bytes, then a trailing zero byte left from array initialisation.
			// For "a.jpg" this is 7 bytes: 6, the five path bytes, 0.
			byte[] path_Byte = Encoding.GetEncoding(65001).GetBytes(filePath);
			byte[] send_Byte = new byte[path_Byte.Length + 2];
			Array.Copy(path_Byte, 0, send_Byte, 1, path_Byte.Length);
			send_Byte[0] = (byte)(path_Byte.Length + 1);
			// Clears pending input before sending so the single byte read afterwards is the reply
			// to this request.
			serial.ClearComPortBuff();
			serial.SendData(ByteConverter.ToByteArray("M:"), false);
			serial.SendData(send_Byte, false);

			serial.ReadByte(1, 800, RT.NONE);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mediaClear_click(object sender, EventArgs e)
		{
			LB_tlsize.Text = "/128MB";
			LB_tlsize.ForeColor = Color.Black;
			TD820DownloadTotalSize = 0;

			string tempp = Application.StartupPath + "\\(temp)\\";

			// Listed files are deleted first; then every file directly in (temp) is removed, while
			// subfolders created for numbered or video entries stay.
			foreach (ListViewItem item in mediaList.Items)
			{
				FileInfo deleteResult = new FileInfo(tempp + item.SubItems[1].Text);
				if (deleteResult.Exists)
				{
					File.Delete(deleteResult.FullName);
				}
			}

			DirectoryInfo di = new DirectoryInfo(tempp);
			if (di.Exists)
			{
				FileInfo[] rgFiles = di.GetFiles();
				foreach (FileInfo fi in rgFiles)
					fi.Delete();
			}

			Bt_mediaAddbtn.Enabled = true;
			Bt_mediaDwnBtn.Enabled = true;

			mediaList.Items.Clear();
			dataTableRefresh(mediaList);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mediaList_itemSelect(object sender, EventArgs e)
		{
			if (mediaList.SelectedItems.Count == 0)
			{
				TX_duration.Enabled = false;
			}
			else
			{
				// Only entries whose name contains extJpg get an editable duration; others show
				// theirs read-only.
				if (mediaList.SelectedItems[0].SubItems[1].Text.ToUpper().Contains(FC_FileName.extJpg))
				{
					// Both branches show the stored duration; only the enabled state differs.
					TX_duration.Text = mediaList.SelectedItems[0].SubItems[2].Text;
					TX_duration.Enabled = true;
				}
				else
				{
					TX_duration.Text = mediaList.SelectedItems[0].SubItems[2].Text;
					TX_duration.Enabled = false;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void duration_filter(object sender, KeyPressEventArgs e)
		{
			// Enter commits the typed duration to the selected picture row and to the data table
			// at the same index.
			if (e.KeyChar == (char)Keys.Enter)
			{
				if (mediaList.SelectedItems.Count == 0) return;
				if (TX_duration.Text.Length > 0)
				{
					if (mediaList.SelectedItems[0].SubItems[1].Text.ToUpper().Contains(FC_FileName.extJpg))
					{
						mediaList.BeginUpdate();
						mediaList.SelectedItems[0].SubItems[2].Text = TX_duration.Text;
						dataTableChangeValue(mediaList.SelectedItems[0].Index,
							mediaList.SelectedItems[0].SubItems[0].Text, mediaList.SelectedItems[0].SubItems[2].Text);
						mediaList.EndUpdate();
					}
				}
			}
			// Non-digit keys are swallowed; control keys such as Backspace and Enter pass through.
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void duration_result(object sender, KeyEventArgs e)
		{
			TextBox tempText = (TextBox)sender;
			// An empty box or a value of zero is reset to the default duration of 7.
			if (tempText.TextLength == 0 || (Convert.ToInt32(tempText.Text)) == 0)
			{
				tempText.Text = "7";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mediaDwnBtn_Click(object sender, EventArgs e)
		{
			// Each guard shows a message and returns before any control is disabled.
			if (mediaList.Items.Count > 0 && !Directory.Exists(FC_FileName.tempFolder))
			{
				MessageBox.Show("추가된 파일이 없습니다.");
				return;
			}
			if (mediaList.Items.Count == 0 && devicedt.Rows.Count == 0)
			{
				MessageBox.Show("모든 파일을 삭제할까요?");
				return;
			}

			AllEnabled(false);

			// The port name is the text before the first space of the combo entry.
			string portName = COMselect_CB.Text.Substring(0, COMselect_CB.Text.IndexOf(' '));
			int baudRate = ByteConverter.ToInt(Baudselect_CB.Text);
			List<object> downInfo = new List<object>();
			downInfo.Add(portName);
			downInfo.Add(baudRate);

			CSerial serial = new CSerial();
			if (!serial.Open(portName, baudRate))
			{
				MessageBox.Show(환영합니다.msgs[72]);
				AllEnabled(true);
				return;
			}

			// devicedt is read only after getMediaList has run on the open port; the port is
			// closed again before the background worker starts.
			if (serial.IsOpen)
			{
				getMediaList(serial);
				serial.Close();
			}

			int downMediaCnt = 0;
			List<string> existMediaList = new List<string>();

			for (int j = 0; j < devicedt.Rows.Count; j++)
			{
				existMediaList.Add(devicedt.Rows[j]["FileName"].ToString());
			}

			for (int i = 0; i < mediaList.Items.Count; i++)
			{
				// Rows whose status text is not the fixed literal are always queued; rows that
				// match it are resent only if the user agrees, or skipped silently when the
				// overwrite box is checked, and a skipped name is removed from the keep list.
				if (mediaList.Items[i].SubItems[4].Text != "已同步")
				{
					downInfo.Add(mediaList.Items[i].SubItems[1].Text);
					downMediaCnt++;
				}
				else
				{
					if (CB_mediaoverwriteCheck.Checked)
					{
						existMediaList.Remove(mediaList.Items[i].SubItems[1].Text);
					}
					else
					{
						DialogResult dialogResult = MessageBox.Show(mediaList.Items[i].SubItems[1].Text + "\n 은/는 이미 전송된 파일입니다.\n 다시 전송하시겠습니까?", "파일전송", MessageBoxButtons.YesNo);
						if (dialogResult == DialogResult.Yes)
						{
							downInfo.Add(mediaList.Items[i].SubItems[1].Text);
							downMediaCnt++;
						}
						else
						{
							existMediaList.Remove(mediaList.Items[i].SubItems[1].Text);
						}
					}
				}
			}

			// Final layout: port, baud rate, count to send, names to send, count to keep, names to
			// keep. Sending a and b while keeping c gives [port, baud, 2, a, b, 1, c].
			downInfo.Insert(2, downMediaCnt);
			downInfo.Add(existMediaList.Count);
			foreach (string item in existMediaList)
			{
				downInfo.Add(item);
			}

			if (downMediaCnt > 0)
			{
				mediaDownload_bgWorker.RunWorkerAsync(downInfo);
			}
			else
			{
				int changeMediaCnt = 0;
				// With nothing to send, each list row is compared by position with the device row
				// for name and for column 2 against FileSize; any mismatch or a difference in row
				// counts still starts the worker, e.g. three list rows against two device rows.
				for (int i = 0; i < mediaList.Items.Count; i++)
				{
					if (i < devicedt.Rows.Count)
						if (mediaList.Items[i].SubItems[1].Text != devicedt.Rows[i]["FileName"].ToString() ||
							(int.Parse(mediaList.Items[i].SubItems[2].Text)
							 != int.Parse(devicedt.Rows[i]["FileSize"].ToString())))
							changeMediaCnt++;
				}
				if (changeMediaCnt <= 0
					&& !(mediaList.Items.Count == 0 && devicedt.Rows.Count > 0)
					&& mediaList.Items.Count == devicedt.Rows.Count)
				{
					MessageBox.Show("파일 리스트가 변경되지 않았습니다.");
					AllEnabled(true);
				}
				else
				{
					mediaDownload_bgWorker.RunWorkerAsync(downInfo);
				}
			}
		}
	}
}
