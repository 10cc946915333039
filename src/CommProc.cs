/*
 * Wraps one SerialPort to send text commands and wait for line-terminated replies, sorting each
 * reply into success, error reply or mismatch. Init sets the port and attaches DataRecive, then
 * PortOpen opens the port, and StartSend or StartSendAndDoEvent writes a command and reads the
 * reply. Both send methods and DataRecive lock this instance, so only one of them reads the port
 * at a time. Results come back as a bool, the reply string and ErrNo, while DataRecive keeps its
 * latest complete line in ErrData.
 */
using System;
using System.Text;
using System.IO.Ports;

namespace XA_PA4
{
    public class CommProc
    {
        /// <summary>
        /// Stages of a send, wait and receive sequence, numbered 0 to 5; the Step property is a
        /// plain int, not this enum.
        /// </summary>
        public enum ProcStep : int
        {
            E_INIT = 0, //初期化
            E_SEND,     //電文送信
            E_STOPWATCH,//電文送信後の待ち時間
            E_RECIVE,   //電文受信
            E_COMPLETE, //完了
            E_ERROR     //エラー
        };

        /// <summary>
        /// 親Form
        /// </summary>
        private FrmMain m_pParent;
        public FrmMain frmMain
        {
            get { return m_pParent; }
            set { m_pParent = value; }
        }

        /// <summary>
        /// シーケンスステップ
        /// </summary>
        private int m_nStep;

        /// <summary>
        /// 通信ポート
        /// </summary>
        public int PortNo
        {
            // Builds the name from the number, so 3 gives "COM3"; there is no getter, and PortName
            // reads it back.
            set { m_Comm.PortName = "COM" + value; }
        }

        /// <summary>
        /// 通信ポート
        /// </summary>
        public string PortName
        {
            get { return m_Comm.PortName; }
        }
        /// <summary>
        /// 通信タイムアウト設定
        /// </summary>
        public int Timeout
        {
            // Sets SerialPort.ReadTimeout in ms, which both send methods also use as their own
            // overall wait limit.
            set { m_Comm.ReadTimeout = value; }
        }

        /// <summary>
        /// ステップ
        /// </summary>
        public int Step
        {
            get { return m_nStep; }
            set { m_nStep = value; }
        }
        

        /// <summary>
        /// エラー
        /// </summary>
        public string ErrData
        {
            // Filled by DataRecive with each complete unsolicited line; neither send method writes
            // it.
            get { return m_strErrData; }
            set { m_strErrData = value; }
        }
        /// <summary>
        /// エラー
        /// </summary>
        private int m_nErrNo;
        /// <summary>
        /// Result of the last send: 0 ok, -1 port not open, -2 exception or timeout, -3 error reply
        /// containing "0%%", -4 wrong prefix or length.
        /// </summary>
        public int ErrNo
        {
            get { return m_nErrNo; }
            set { m_nErrNo = value; }
        }

        public bool IsOpen
        {
            // The null check comes first, so a missing port reads as closed instead of throwing.
            get { return (m_Comm != null && m_Comm.IsOpen); }
        }
        private string m_strErrData = "";
        /// <summary>
        /// Collects chunks across DataReceived events until a CRLF completes a line.
        /// </summary>
        private string m_strErrTmpData = "";

        // シリアルポートオブジェクト
        private SerialPort m_Comm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommProc()
        {
            // The port keeps SerialPort defaults until Init or the setters change them, and
            // DataRecive is attached only by Init.
            m_Comm = new SerialPort();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~CommProc()
        {
            // Runs at finalization and closes the port only if it is still open.
            PortClose();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="p_strPort">ポート番号</param>
        /// <param name="p_nBaudRate">ボーレート</param>
        /// <param name="p_Parity">パリティ</param>
        /// <param name="p_nDataBits">データビット</param>
        /// <param name="p_StopBits">ストップビット</param>
        /// <param name="p_strTerminal">ターミナル設定(CR, LF)</param>
        /// <param name="p_nReciveTimeout">受信タイムアウト</param>
        /// <param name="p_nReadBuffSize">受信バッファ</param>
        public void Init(string p_strPort, //ポート
                            int p_nBaudRate, //ボーレート
                            Parity p_Parity, //パリティ
                            int p_nDataBits, //データビット
                            StopBits p_StopBits, //ストップビット
                            string p_strTerminal, //ターミナル設定(CR, LF) 
                            int p_nReciveTimeout, //受信タイムアウト
                            int p_nReadBuffSize)  //受信バッファ
        {
            // 現在、通信中かもしれないので閉じてしまう

            PortClose();

            // SerialPort does not allow PortName or ReadBufferSize to change while open, so the
            // PortClose above must come first.
            m_Comm.PortName = p_strPort;        // ポートセット
            m_Comm.BaudRate = p_nBaudRate;      // ボーレートセット
            m_Comm.Parity = p_Parity;			// パリティビット
            m_Comm.DataBits = p_nDataBits;		// データビット長
            m_Comm.StopBits = p_StopBits;		// ストップビット長
            // ReadLine in StartSendAndDoEvent uses this terminator, while StartSend searches for
            // "\n" itself.
            m_Comm.NewLine = p_strTerminal;  // 終端文字
            m_Comm.ReadTimeout = p_nReciveTimeout; //タイムアウト時間
            m_Comm.ReadBufferSize = p_nReadBuffSize;//受信バッファサイズ
            // The handler is removed first, so a repeated Init keeps only one.
            m_Comm.DataReceived -= new SerialDataReceivedEventHandler(DataRecive);
            m_Comm.DataReceived += new SerialDataReceivedEventHandler(DataRecive);
        }

        /// <summary>
        /// ポートオープン
        /// </summary>
        /// <returns>true:正常, false:以上</returns>
        public bool PortOpen()
        {
            // Closes any open connection first, so a second call reopens the port instead of
            // failing on an already open one.
            bool blReturn = true;

            // 現在、通信中かもしれないので閉じてしまう
            PortClose();

            try
            {
                m_Comm.Open();
            }
            catch
            {
                // ポートオープンエラー
                Common.DispMessage(Common.MessageCode.E_COMM_OPEN_FAIL);
                // The exception detail is dropped; the caller only sees false after the message
                // has been shown.
                blReturn = false;
            }
            return (blReturn);
        }

        /// <summary>
        /// ポートクローズ
        /// </summary>
        public void PortClose()
        {
            // 開いていたら
            if (m_Comm.IsOpen == true)
            {
                // 閉じる
                m_Comm.Close();
            }
        }

        /// <summary>
        /// 送受信コメント
        /// </summary>
        /// <param name="p_strSend">送信される文字列</param>
        /// <param name="p_nReciveNum">受信したい文字列の長さ</param>
        /// <param name="p_strRecive">受信文字列</param>
        public bool StartSend(
            string p_strSend, 
            int p_nReciveNum, 
            out string p_strRecive)
        {       
            bool blReturn = true;
            // This counter spans all three attempts, so the resends allowed by
            // Common.D_COMM_RESEND_NUM are shared by them, not granted per attempt.
            int nResendCount = 0;

            // Assigned before the open check, so a closed port returns "" with ErrNo -1.
            p_strRecive = "";

            // ポートが開いていたら
            if (m_Comm.IsOpen == true)
            {
                // DataRecive blocks on this same lock, so bytes that arrive during the exchange
                // are read by this loop, not by the handler.
                System.Threading.Monitor.Enter(this);

                ErrNo = 0;

                try
                {
                    // Up to three attempts to get a reply. A wrong prefix or a wrong length sends
                    // the command again. A success reply, an error reply or the third bad reply
                    // ends the loop.
                    for (int i = 0; i < 3; i++)
                    {
                        // Each attempt starts with an empty reply, so text from a rejected reply
                        // never carries over.
                        p_strRecive = "";

                        // 受信バッファーを消去
                        m_Comm.DiscardInBuffer();

                        // 送信バッファーを消去
                        m_Comm.DiscardOutBuffer();

                        // コメント送信
                        m_Comm.Write(p_strSend);

                        int nPosFirst = 0;

                        // 応答待ち
                        System.Diagnostics.Stopwatch SW = new System.Diagnostics.Stopwatch();
                        SW.Reset();
                        SW.Start();

                        // Reading continues until a "\n" arrives. Only then is the reply checked,
                        // so a reply without LF waits until the timeout below. A reply that has
                        // begun is not resent, so its timeout does not wait for the resends.
                        do
                        {
                            // 受信データがある場合は
                            if (m_Comm.BytesToRead > 0)
                            {
                                // 受信する
                                byte[] Rcvdata = new byte[1024];
                                // Read returns at most the bytes now available, up to 1024, and
                                // each chunk is decoded as Shift_JIS and appended.
                                int nMaxSize = m_Comm.Read(Rcvdata, 0, 1024);
                                p_strRecive += Encoding.GetEncoding("Shift_JIS").GetString(Rcvdata, 0, nMaxSize);
                            }

                            // 一定時間経過しても返信が来ない場合は
                            if (string.IsNullOrEmpty(p_strRecive) == true &&
                                SW.ElapsedMilliseconds > Common.D_COMM_FIRST_TIME_OUT &&
                                nResendCount < Common.D_COMM_RESEND_NUM)
                            {
                                // Resends only while nothing has arrived. With D_COMM_RESEND_NUM
                                // at N, a silent device can hold the call for about N first
                                // timeouts plus one ReadTimeout before the throw below.
                                m_Comm.Write(p_strSend);

                                SW.Reset();
                                SW.Start();
                                nResendCount++;
                            }

                            // タイムアウト時間経過しても返信が来ない場合は
                            if (SW.ElapsedMilliseconds > m_Comm.ReadTimeout &&
                                (nResendCount >= Common.D_COMM_RESEND_NUM || string.IsNullOrEmpty(p_strRecive) == false))
                            {
                                // Caught below as ErrNo -2, which ends all attempts, not only the
                                // current one.
                                throw new TimeoutException();
                            }

                            // The LF may be anywhere in the text, so anything after it in the same
                            // chunk stays in the reply and counts toward its Length.
                            nPosFirst = p_strRecive.IndexOf("\n");

                        } while (nPosFirst < 0);

                        // 正常終了
                        System.Threading.Thread.Sleep(1);

                        // 正常応答である
                        // エラー応答かどうかチェック
                        if (p_strRecive.IndexOf("0%%000") == -1)
                        {
                            // エラー応答の場合
                            if (p_strRecive.IndexOf("0%%") >= 0)
                            {
                                //0%%で始まるエラーメッセージのみが応答の場合あり
                                p_strRecive = p_strRecive.Substring(p_strRecive.LastIndexOf("0%%"));
                                // Any reply that contains "0%%000" was already accepted without
                                // prefix or length checks. Any other reply with "0%%" is cut from
                                // its last marker, so "XYZ0%%123\r\n" becomes "0%%123\r\n", and
                                // this is not retried.
                                blReturn = false;
                                ErrNo = -3;
                                break;
                            }
                            else
                            {
                                // A command shorter than three characters makes Substring throw,
                                // which ends in the catch as ErrNo -2.
                                if (p_strRecive.StartsWith(p_strSend.Substring(0, 3)))
                                {
                                    // Length includes the line end, so "ABC12\r\n" counts as 7 and
                                    // p_nReciveNum must count CR and LF.
                                    if (p_strRecive.Length == p_nReciveNum)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        //3回リトライ
                                        if (i >= 2)
                                        {
                                            // On the third bad reply, the returned text carries
                                            // both the command and the reply so the caller can
                                            // show the mismatch.
                                            blReturn = false;
                                            ErrNo = -4;
                                            p_strRecive = "[SendData] : " + p_strSend
                                            + "[RecvData] : " + p_strRecive;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    //3回リトライ
                                    if (i >= 2)
                                    {
                                        // A wrong prefix on the third attempt ends the same way as
                                        // a wrong length.
                                        blReturn = false;
                                        ErrNo = -4;
                                        p_strRecive = "[SendData] : " + p_strSend
                                        + "[RecvData] : " + p_strRecive;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 正常応答（0%%000）
                            break;
                        }
                    }

                }
                catch
                {
                    // Whatever reply text was collected before the exception stays in p_strRecive.
                    blReturn = false;
                    ErrNo = -2;
                }
                finally
                {
                    // Released even when the move test worker is aborted in here.
                    System.Threading.Monitor.Exit(this);
                }
            }
            else
            {
                // A closed port returns before the lock is taken and nothing is written.
                blReturn = false;
                ErrNo = -1;
            }

            return blReturn;
        }
        /// <summary>
        /// One-attempt variant that keeps the UI message loop running while it waits: it does not
        /// resend or clear the buffers before writing, and it reads with ReadLine; it checks the
        /// length before the prefix.
        /// </summary>
        public bool StartSendAndDoEvent(
            string p_strSend,
            int p_nReciveNum,
            out string p_strRecive)
        {
            bool blReturn = true;

            p_strRecive = "";

            // ポートが開いていたら
            if (m_Comm.IsOpen == true)
            {
                System.Threading.Monitor.Enter(this);

                ErrNo = 0;

                try
                {
                    // コメント送信
                    m_Comm.Write(p_strSend);

                    System.Diagnostics.Stopwatch SW = new System.Diagnostics.Stopwatch();
                    SW.Start();

                    // Waits for the expected length minus two, because ReadLine drops the
                    // terminator; p_nReciveNum 10 waits for 8 bytes. DoEvents lets the form keep
                    // handling messages during the wait.
                    while ( m_Comm.BytesToRead < p_nReciveNum-2 && 
                        SW.Elapsed.TotalMilliseconds < m_Comm.ReadTimeout)//受信データ待機中
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(1);
                    }

                    // 受信する
                    if (SW.Elapsed.TotalMilliseconds < m_Comm.ReadTimeout)
                    {
                        // ReadLine removes NewLine, so "\r\n" is added back to make Length match
                        // StartSend's count. If no line end arrives, ReadLine waits up to
                        // ReadTimeout and its TimeoutException gives -2.
                        p_strRecive = m_Comm.ReadLine() + "\r\n";                       
                    }

                    // 正常終了
                    System.Threading.Thread.Sleep(1);
                    {
                        // 正常応答である
                        // エラー応答かどうかチェック
                        if (p_strRecive.IndexOf("0%%000") == -1)
                        {
                            // エラー応答の場合
                            if (p_strRecive.IndexOf("0%%") >= 0)
                            {
                                //0%%で始まるエラーメッセージのみが応答の場合あり
                                p_strRecive = p_strRecive.Substring(p_strRecive.LastIndexOf("0%%"));
                                blReturn = false;
                                ErrNo = -3;
                            }
                            else if (p_strRecive.Length != p_nReciveNum)
                            {
                                // If the wait above timed out, the reply is still empty and ends
                                // here as -4 for any nonzero expected length.
                                blReturn = false;
                                ErrNo = -4;
                                p_strRecive = "[SendData] : " + p_strSend + "[RecvData] : " + p_strRecive;
                            }
                            else if (p_strRecive.Substring(0, 3).CompareTo(p_strSend.Substring(0, 3)) != 0)
                            {
                                // Reached only after the length matched; a prefix mismatch also
                                // gives -4 and returns both strings.
                                blReturn = false;
                                ErrNo = -4;
                                p_strRecive = "[SendData] : " + p_strSend + "[RecvData] : " + p_strRecive;
                            }
                        }
                    }

                }
                catch
                {
                    blReturn = false;
                    ErrNo = -2;
                }

                System.Threading.Monitor.Exit(this);
            }
            else
            {
                blReturn = false;
                ErrNo = -1;
            }

            return blReturn;
        }

        /// <summary>
        /// ポートデータ読込
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataRecive(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the port's event thread and waits here while a send method holds the lock.
            System.Threading.Monitor.Enter(this);

            try
            {
                // オブジェクトを SerialPort にキャスト
                SerialPort sp = (SerialPort)sender;

                byte[] RcvData = new byte[1024];
                // By the time the lock is free, a send method may already have read the bytes, so
                // this can find nothing and return.
                if (sp.BytesToRead > 0)
                {
                    int nMaxSize = sp.Read(RcvData, 0, 1024);
                    m_strErrTmpData += Encoding.GetEncoding("Shift_JIS").GetString(RcvData, 0, nMaxSize);

                    // Looks for CRLF, not the NewLine set in Init, so partial text waits in
                    // m_strErrTmpData until a CRLF arrives.
                    if (m_strErrTmpData.IndexOf("\r\n") >= 0)
                    {

                        //0%%で始まるエラーメッセージのみが応答の場合あり
                        if (m_strErrTmpData.IndexOf("0%%") >= 0)
                        {
                            // Keeps only the text from the last "0%%" marker, as the send methods
                            // do for error replies.
                            m_strErrTmpData = m_strErrTmpData.Substring(m_strErrTmpData.LastIndexOf("0%%"));
                        }
                        // The whole buffer is published, including any text after the first CRLF
                        // in that chunk, and the next event starts a new line.
                        m_strErrData = m_strErrTmpData;

                        m_strErrTmpData = "";
                    }
                }
            }
            catch (Exception ex)
            {
                // ポートで例外が発生した場合、例外の内容を表示
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            System.Threading.Monitor.Exit(this);
        }
        /// <summary>
        /// 受信バッファ消去
        /// </summary>
        public void BufferClear()
        {
            // Discards only the driver's unread input; partial text already held in
            // m_strErrTmpData remains.
            m_Comm.DiscardInBuffer();
        }
    }
}
