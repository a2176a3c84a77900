/*
 * Stores, edits, lists and deletes mail records through stored procedures and a view, and sends
 * outbound mail using SMTP settings rows fetched from BLLEmailSet. Three send methods build a
 * jmail message from the settings row's email, USERNAME, PWD and SMTP columns, and turn any
 * exception into false. The four-argument overload uses System.Net.Mail with SSL instead, logs
 * SMTP failures, then records the mail through AddMailInfo whether or not it went out. Inserts
 * spread the body over six parameter slots, and tenant, chain and user come from LoginHelper.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Net.Mail;
using XFrame.Util;
using XFrame.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
	public class BLLMail
	{
		/// <summary>
		/// Shared by the record methods and by AddMailInfo; the send methods read their settings
		/// through BLLEmailSet.
		/// </summary>
		OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

		/// <summary>
		/// 添加邮件信息
		/// </summary>
		/// <param name="objCheck"></param>
		/// <returns></returns>
		public string AddXtMail(XT_MAILEntity objCheck)
		{
			// Slots 3–8 are the six body parts that AddMailInfo fills in chunks. Here the whole
			// CONTENT goes into slot 3 and the other five get empty strings. Recipient, subject,
			// user, sender address, TYPE and SENDER follow in slots 9–14.
			object[] objParams = new object[15];
			objParams[1] = _c.ToDecimal(LoginHelper.RentID);
			objParams[2] = _c.ToDecimal(LoginHelper.ChainId);
			objParams[3] = objCheck.CONTENT;
			objParams[4] = "";
			objParams[5] = "";
			objParams[6] = "";
			objParams[7] = "";
			objParams[8] = "";
			objParams[9] = objCheck.MAILTO;
			objParams[10] = objCheck.SUBJECT;
			objParams[11] = LoginHelper.UserId;
			objParams[12] = objCheck.MAILFROM;
			objParams[13] = objCheck.TYPE;
			objParams[14] = objCheck.SENDER;

			string strOperateLog = "   操作时间：" + DateTime.Now + "。";
			strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";

			string message = oracleDataAccess.ExecuteNonQuery("Up_XTMAIL_Insert", "添加邮件信息" + strOperateLog, "rMessage", objParams).ToString();
			return message;

		}

		/// <summary>
		/// 修改邮件信息
		/// </summary>
		/// <param name="objCheck"></param>
		/// <returns></returns>
		public string EditXtMail(XT_MAILEntity objCheck)
		{
			// The edit passes ID, content, recipient, subject and the current user name from
			// BLLUser, with no tenant or chain values.
			object[] objParams = new object[6];
			objParams[1] = objCheck.ID;
			objParams[2] = objCheck.CONTENT;
			objParams[3] = objCheck.MAILTO;
			objParams[4] = objCheck.SUBJECT;
			objParams[5] = new BLLUser().GetUserName();
			string strOperateLog = "   操作时间：" + DateTime.Now + "。";
			strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
			strOperateLog += "邮件ID：" + objCheck.ID;

			string message = oracleDataAccess.ExecuteNonQuery("UP_XTMAIL_Edit", "修改邮件信息" + strOperateLog, "rMessage", objParams).ToString();
			return message;

		}


		public string EditXtMailInfo(decimal id, string mailto, string subject)
		{
			// Same as EditXtMail without the content, sent to the separate procedure
			// UP_XTMAIL_xEdit.
			object[] objParams = new object[5];
			objParams[1] = id;
			objParams[2] = mailto;
			objParams[3] = subject;

			objParams[4] = new BLLUser().GetUserName();
			string strOperateLog = "   操作时间：" + DateTime.Now + "。";
			strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
			strOperateLog += "邮件ID：" + id;

			string message = oracleDataAccess.ExecuteNonQuery("UP_XTMAIL_xEdit", "修改邮件信息" + strOperateLog, "rMessage", objParams).ToString();
			return message;

		}
		/// <summary>
		/// 获取邮件信息
		/// </summary>
		/// <param name="strID"></param>
		/// <returns></returns>
		public DataTable GetMailInFo(string id)
		{
			object[] objParams = new object[4];
			// id arrives as a string and goes through _c.ToInt before the call; only the first
			// result table is returned.
			objParams[1] = _c.ToInt(id);
			objParams[2] = _c.ToDecimal(LoginHelper.RentID);
			objParams[3] = _c.ToDecimal(LoginHelper.ChainId);
			string strOperateLog = "   操作时间：" + DateTime.Now + "。";
			strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
			strOperateLog += "邮件ID：" + id;

			DataTable dt = oracleDataAccess.ExecuteDataSet("Up_XTMAIL_GETINFO", "通过ID号获得银行邮件信息" + strOperateLog, objParams).Tables[0];
			return dt;

		}

		/// <summary>
		/// 邮件信息
		/// </summary>
		/// <param name="PageCount"></param>
		/// <param name="PageIndex"></param>
		/// <param name="strWhereCondition"></param>
		/// <returns></returns>
		public DataTable GetMailListInFo(ref string PageCount, int PageIndex, string strWhereCondition)
		{
			int iPageCount = 0;
			IPageDataHandle page = new DataHandleHelper();
			DataTable dt = new DataTable();
			// Rows are sorted by id, descending; this overload passes no page size.
			dt = page.GetDataObject("v_getMailinfo", ref iPageCount, PageIndex, strWhereCondition, "id", "desc", "邮件信息");
			PageCount = iPageCount.ToString();
			return dt;
		}

		/// <summary>
		/// 删除邮件
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public string DeleteMail(string id)
		{
			// The id is passed as the string given.
			object[] objParams = new object[2];
			objParams[1] = id;

			string strOperateLog = "   操作时间：" + DateTime.Now + "。";
			strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
			strOperateLog += "邮件ID：" + id;

			string message = oracleDataAccess.ExecuteNonQuery("UP_XTMAIL_DELETE", "删除邮件信息" + strOperateLog, "rMessage", objParams).ToString();
			return message;
		}

		/// <summary>
		/// 发送ＳＭＴＰ外部邮件
		/// </summary>
		/// <param name="EmailSubject">主题</param>
		/// <param name="EmailBody">内容</param>
		/// <param name="Emailto">接收者</param>
		/// <returns></returns>
		public bool SendExteriorMail(string EmailSubject, string EmailBody, string Emailto)
		{
			try
			{
				// Settings are requested with type "2". With no row, the method returns false
				// before building a message.
				BLLEmailSet be = new BLLEmailSet();
				DataTable dtSMT = new DataTable();
				dtSMT = be.GetXtEMailSetInFo("", "2");
				if (dtSMT.Rows.Count > 0)
				{
					jmail.Message msg = new jmail.MessageClass();
					// The body is sent as HTML in the GB2312 charset.
					msg.Charset = "GB2312";
					msg.ContentType = "text/html";
					msg.ISOEncodeHeaders = false;
					msg.Priority = Convert.ToByte(1);
					msg.From = dtSMT.Rows[0]["email"].ToString().Trim();//发送人  
					msg.Subject = EmailSubject;//邮件主题  
					msg.MailServerUserName = dtSMT.Rows[0]["USERNAME"].ToString().Trim();//邮件登录的帐号  
					msg.MailServerPassWord = dtSMT.Rows[0]["PWD"].ToString().Trim();//邮件登录的密码  
					msg.Body = EmailBody;//邮件正文  
					msg.AddRecipient(Emailto, "", "");//收件人  
					// Returns true only when jmail's Send reports success against the SMTP host
					// from the settings row. Any exception, such as a missing column, lands in the
					// catch and also yields false.
					if (msg.Send(dtSMT.Rows[0]["SMTP"].ToString().Trim(), false))
					{
						msg = null;//必须手动清空
						return true;
					}
					else
						return false;
				}
				else
					return false;
			}
			catch
			{
				return false;

			}
		}

		public bool SendExteriorMail(string emailSubject, string emailBody, string emailto, int flag)
		{
			// Six slots of up to 2000 characters each, matching the six body parameters of
			// Up_XTMAIL_Insert, which covers bodies up to 12000 characters.
			string[] sSendInfo = new string[6];

			// At most one range test matches. For a length of 4500, slot 0 gets characters 0–1999,
			// slot 1 gets 2000–3999 and slot 2 gets the last 500, leaving slots 3–5 null. An empty
			// body, or one longer than 12000, leaves all six slots null. emailBody must not be
			// null, because Length is read first.
			if (emailBody.Length > 0 && emailBody.Length <= 2000)
			{ sSendInfo[0] = emailBody; }
			if (emailBody.Length > 2000 && emailBody.Length <= 4000)
			{
				sSendInfo[0] = emailBody.Substring(0, 2000);
				sSendInfo[1] = emailBody.Substring(2000, emailBody.Length - 2000);
			}
			if (emailBody.Length > 4000 && emailBody.Length <= 6000)
			{
				sSendInfo[0] = emailBody.Substring(0, 2000);
				sSendInfo[1] = emailBody.Substring(2000, 2000);
				sSendInfo[2] = emailBody.Substring(4000, emailBody.Length - 4000);
			}

			if (emailBody.Length > 6000 && emailBody.Length <= 8000)
			{
				sSendInfo[0] = emailBody.Substring(0, 2000);
				sSendInfo[1] = emailBody.Substring(2000, 2000);
				sSendInfo[2] = emailBody.Substring(4000, 2000);
				sSendInfo[3] = emailBody.Substring(6000, emailBody.Length - 6000);
			}

			if (emailBody.Length > 8000 && emailBody.Length <= 10000)
			{
				sSendInfo[0] = emailBody.Substring(0, 2000);
				sSendInfo[1] = emailBody.Substring(2000, 2000);
				sSendInfo[2] = emailBody.Substring(4000, 2000);
				sSendInfo[3] = emailBody.Substring(6000, 2000);
				sSendInfo[4] = emailBody.Substring(8000, emailBody.Length - 8000);
			}

			if (emailBody.Length > 10000 && emailBody.Length <= 12000)
			{
				sSendInfo[0] = emailBody.Substring(0, 2000);
				sSendInfo[1] = emailBody.Substring(2000, 2000);
				sSendInfo[2] = emailBody.Substring(4000, 2000);
				sSendInfo[3] = emailBody.Substring(6000, 2000);
				sSendInfo[4] = emailBody.Substring(8000, 2000);
				sSendInfo[5] = emailBody.Substring(10000, emailBody.Length - 10000);
			}

			BLLEmailSet be = new BLLEmailSet();
			DataTable dtSMT = new DataTable();
			// Same settings type "2" as the jmail overload, but read outside any try block.
			dtSMT = be.GetXtEMailSetInFo("", "2");

            //-- 上传邮件异常处理控制
            bool sendFlag = false;

            // With no settings row nothing is sent and sendFlag stays false, yet the mail is still
            // recorded below.
            if (dtSMT.Rows.Count > 0) {
                string strfrom = dtSMT.Rows[0]["email"].ToString().Trim(); // 发送者邮件名称
                // UTF-8 is used for addresses, body and subject here, unlike the GB2312 charset of
                // the jmail overloads.
                System.Text.Encoding code = System.Text.Encoding.GetEncoding("utf-8");
                System.Net.Mail.SmtpClient objsmtp = new System.Net.Mail.SmtpClient(dtSMT.Rows[0]["SMTP"].ToString().Trim()); // SMTP服务器地址
                // SMTPPORT must parse as an integer. Otherwise Convert.ToInt32 throws, and since
                // this is outside the try, the method exits before the mail is recorded.
                objsmtp.Port = Convert.ToInt32(dtSMT.Rows[0]["SMTPPORT"].ToString().Trim());
                // SSL is always on, and explicit credentials from the settings row replace the
                // default ones.
                objsmtp.EnableSsl = true;
                objsmtp.UseDefaultCredentials = false;
                objsmtp.Credentials = new System.Net.NetworkCredential(dtSMT.Rows[0]["username"].ToString().Trim(), dtSMT.Rows[0]["PWD"].ToString().Trim()); // SMTP服务器用户账号和密码
                System.Net.Mail.MailAddress from = new System.Net.Mail.MailAddress(strfrom, string.Empty, code); // 发件箱的邮件地址和别名
                System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(emailto, string.Empty, code); // 收件箱的邮件地址和别名
                System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage(from, to); // 创建Message实例
                message.IsBodyHtml = true; // 编辑HTML格式邮件
                message.Body = emailBody; // 设定邮件体
                message.BodyEncoding = code;
                message.Subject = emailSubject; // 设定邮件标题
                message.SubjectEncoding = code;
                // Only SmtpException is caught and logged through JLogger; other exception types
                // propagate to the caller.
                try {
                    objsmtp.Send(message);//发送
                    sendFlag = true;
                } catch (SmtpException ex) {
                    JLogger.Current.Error("BLLMail.SendExteriorMail",string.Empty,ex);
                }
            }

			// The record is written with an empty sender whether or not the send worked; the
			// return value reports only the send.
			AddMailInfo(emailSubject, sSendInfo, "", emailto);

			return sendFlag;
		}

		public bool SendExteriorMail(string EmailSubject, string EmailBody, string Emailto, int flag, int type)
		{
			try
			{
				string strfrom;
				BLLEmailSet be = new BLLEmailSet();
				DataTable dtSMT = new DataTable();
				// Settings type "3" is fetched with flag as an extra argument; after that, the
				// message is built as in the three-argument overload.
				dtSMT = be.GetXtEMailSetInFo("", "3", flag);
				strfrom = dtSMT.Rows[0]["email"].ToString().Trim();
				// Any failure, including a missing settings row, ends in the catch or the else
				// branch and returns false.
				if (dtSMT.Rows.Count > 0)
				{
					jmail.Message msg = new jmail.MessageClass();
					msg.Charset = "GB2312";
					msg.ContentType = "text/html";
					msg.ISOEncodeHeaders = false;
					msg.Priority = Convert.ToByte(1);
					msg.From = dtSMT.Rows[0]["email"].ToString().Trim();//发送人  
					msg.Subject = EmailSubject;//邮件主题  
					msg.MailServerUserName = dtSMT.Rows[0]["USERNAME"].ToString().Trim();//邮件登录的帐号  
					msg.MailServerPassWord = dtSMT.Rows[0]["PWD"].ToString().Trim();//邮件登录的密码  
					msg.Body = EmailBody;//邮件正文  
					msg.AddRecipient(Emailto, "", "");//收件人  
					if (msg.Send(dtSMT.Rows[0]["SMTP"].ToString().Trim(), false))
					{
						msg = null;//必须手动清空
						return true;
					}
					else
						return false;
				}
				else
					return false;
			}
			catch
			{
				return false;

			}
		}

		/// <summary>
		/// 添加发送邮件信息
		/// </summary>
		/// <param name="EmailSubject"></param>
		/// <param name="EmailBody"></param>
		/// <param name="EmailFrom"></param>
		/// <param name="EmailTo"></param>
		public void AddMailInfo(string EmailSubject, string[] EmailBody, string EmailFrom, string EmailTo)
		{
			// EmailBody must have at least six elements, since indices 0–5 are read, and null
			// elements are passed on as they are. Slot 13 is fixed to "1", and slot 14 carries the
			// current user name from BLLUser.
			object[] objParams = new object[15];
			objParams[1] = _c.ToDecimal(LoginHelper.RentID);
			objParams[2] = _c.ToDecimal(LoginHelper.ChainId);
			objParams[3] = EmailBody[0];
			objParams[4] = EmailBody[1];
			objParams[5] = EmailBody[2];
			objParams[6] = EmailBody[3];
			objParams[7] = EmailBody[4];
			objParams[8] = EmailBody[5];
			objParams[9] = EmailTo;
			objParams[10] = EmailSubject;
			objParams[11] = LoginHelper.UserId;
			objParams[12] = EmailFrom;
			objParams[13] = "1";
            objParams[14] = new BLLUser().GetUserName();
			string strOperateLog = "   操作时间：" + DateTime.Now + "。";
			strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";

			// The procedure's message is assigned but not returned, so callers get no result from
			// the insert.
			string message = oracleDataAccess.ExecuteNonQuery("Up_XTMAIL_Insert", "添加邮件信息" + strOperateLog, "rMessage", objParams).ToString();

		}

		/// <summary>
		/// 发送邮件给客户
		/// </summary>
		/// <param name="customerID">客户ID</param>
		/// <param name="EmailBody">内容</param>
		public bool SendExteriorMailtoCustomer(string customerID, string EmailBody)
		{
			try
			{
                BLLCustomer bc = new BLLCustomer();
				string pageCount = "0";
				string strEmailTo = "";

				DataTable dt = new DataTable();
				// Looks up the customer by ID with single quotes doubled. pageCount only satisfies
				// the ref signature and is not read afterwards.
				dt = bc.SearchCustomerInFo(ref pageCount, 1, " and customerid='" + (customerID ?? "").Replace("'", "''") + "'", "", "");

				if (dt.Rows.Count > 0 && dt != null)
				{
					// The recipient is the email column of the first matching customer row.
					strEmailTo = dt.Rows[0]["email"].ToString();

					BLLEmailSet be = new BLLEmailSet();
					DataTable dtEmailSet = new DataTable();

					dtEmailSet = be.GetXtEMailSetInFo("", "2");
					if (dtEmailSet.Rows.Count > 0)
					{
						jmail.Message msg = new jmail.MessageClass();
						msg.Charset = "GB2312";
						msg.ContentType = "text/html";
						msg.ISOEncodeHeaders = false;
						msg.Priority = Convert.ToByte(1);
						msg.From = dtEmailSet.Rows[0]["email"].ToString().Trim();//发送人  
						// The subject is fixed text rather than a parameter; everything else
						// follows the three-argument overload with settings type "2".
						msg.Subject = "系统发送";//邮件主题  
						msg.MailServerUserName = dtEmailSet.Rows[0]["USERNAME"].ToString().Trim();//邮件登录的帐号  
						msg.MailServerPassWord = dtEmailSet.Rows[0]["PWD"].ToString().Trim();//邮件登录的密码  
						msg.Body = EmailBody;//邮件正文  
						msg.AddRecipient(strEmailTo, "", "");//收件人  
						// Returns true only when the send is reported successful. An empty
						// customer result, a missing settings row or any exception gives false.
						if (msg.Send(dtEmailSet.Rows[0]["SMTP"].ToString().Trim(), false))
						{
							msg = null;//必须手动清空
							return true;
						}
						else
							return false;
					}
					else
						return false;
				}
				else
					return false;
			}
			catch
			{
				return false;

			}
		}
	}
}
