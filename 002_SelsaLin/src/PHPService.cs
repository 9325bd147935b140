/*
 * Sends queued form-encoded POST requests to a web service one at a time, and turns its
 * '~'-separated replies into events. The Request methods add a body to PostStrList and start a 100
 * ms Windows Forms timer. Timer_Tick starts a worker thread for the head of the queue and polls it
 * until it finishes or passes a 10-second deadline. It then dispatches the reply through
 * ParseAnswer and removes the head. The worker writes connRes, connEx and answer under locker, and
 * the timer's thread reads them once the worker has ended, so every event is raised on the thread
 * that owns the timer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace SelsaLin

{
    public class PHPService : System.ComponentModel.Component
    {
        // данные соединения
        private class ConnectData
        {
            // локальный адрес сервиса
            public string url = "localhost";
            // использовать ли прокси
            public bool proxy = false;
            // адрес прокси
            public string proxyAddr = "";
            // порт прокси
            public int proxyPort = 8080;
            // нужна ли аутентификация для пользователя
            public bool proxyAuten = false;
            // login пользователя прокси
            public string proxyLogin = "";
            // пароль пользователя прокси
            public string proxyPass = "";
            // строка со всеми данными. Используется POST запрос
            public string postStr = "";
            // таймаут
            public int timeout = 5000;

            /// <summary>
            /// Field initializers run before this body, so Construct overwrites them: a default
            /// connection has proxyPort 0, not 8080, with url "localhost" and a 5000 ms timeout.
            /// </summary>
            public ConnectData()
            {
                Construct(url, false, "", 0, false, "", "", "", 5000);
            }

            public ConnectData(string url, string postStr)
            {
                Construct(url, false, "", 0, false, "", "", postStr, 5000);
            }


            private void Construct(string url, bool proxy, string proxyAddr, int proxyPort, bool proxyAuten, string proxyLogin, string proxyPass, string postStr, int timeout)
            {
                this.url = url;
                this.proxy = proxy;
                this.proxyAddr = proxyAddr;
                this.proxyPort = proxyPort;
                this.proxyAuten = proxyAuten;
                this.proxyLogin = proxyLogin;
                this.proxyPass = proxyPass;
                this.postStr = postStr;
                this.timeout = timeout;
            }

            /// <summary>
            /// Gives each worker thread its own copy of the settings, with the queued body in
            /// postStr. Property changes made while a request runs therefore only affect requests
            /// started later.
            /// </summary>
            public ConnectData Clone(string postStr)
            {
                ConnectData newC = new ConnectData(this.url, postStr);
                newC.proxy = this.proxy;
                newC.proxyAddr = this.proxyAddr;
                newC.proxyPort = this.proxyPort;
                newC.proxyAuten = this.proxyAuten;
                newC.proxyLogin = this.proxyLogin;
                newC.proxyPass = this.proxyPass;
                newC.timeout = this.timeout;

                return newC;
            }
        }

        /// <summary>
        /// None means no result is waiting. The worker sets Done or Error, and Timer_Tick handles
        /// it and then resets it to None.
        /// </summary>
        private enum CommResult { None, Done, Error };

        // результат при получении ответа от сервиса
        private CommResult connRes;
        // исключение, при получении ответа от сервиса
        private Exception connEx;


        // поток для передачи запроса в сервис
        Thread th;

        // счетчик запросов через прокси
        private ushort proxyCnt;

        // локальный адрес сервиса
        private ConnectData Conn = new ConnectData();

        // логин
        public string Login = "";
        // MD5 пароля
        public string md5Pass = "";

        // очередь строк запросов
        private List<string> PostStrList = new List<string>();

        /// <summary>
        /// These properties read and write the shared Conn, which Timer_Tick clones at the start of
        /// each request.
        /// </summary>
        public string Url { get { return Conn.url; } set { Conn.url = value; } }
        public bool Proxy { get { return Conn.proxy; } set { Conn.proxy = value; } }
        public string ProxyAddr { get { return Conn.proxyAddr; } set { Conn.proxyAddr = value; } }
        public int ProxyPort { get { return Conn.proxyPort; } set { Conn.proxyPort = value; } }
        public bool ProxyAuten { get { return Conn.proxyAuten; } set { Conn.proxyAuten = value; } }
        public string ProxyLogin { get { return Conn.proxyLogin; } set { Conn.proxyLogin = value; } }
        public string ProxyPass { get { return Conn.proxyPass; } set { Conn.proxyPass = value; } }
        public int Timeout { get { return Conn.timeout; } set { Conn.timeout = value; } }

        // событие получения ответа от сервиса
        public event OnRespDelegate ResponseData;
        public delegate void OnRespDelegate(object Sender, RespEventArgs e);

        // событие поступления ответа
        public virtual void OnResponseData(List<string> strL) { if (ResponseData != null) { ResponseData(this, new RespEventArgs(strL)); } }

        // событие регистрации/смены пароля
        public event OnRegistDelegate Regist;
        public event OnRegistDelegate ChangePass;
        public delegate void OnRegistDelegate(object Sender, RegistEventArgs e);

        // событие регистрации
        public void OnRegist(RegistEventArgs e) { if (Regist != null) { Regist(this, e); } }
        // событие смены пароля
        public void OnChangePass(RegistEventArgs e) { if (ChangePass != null) { ChangePass(this, e); } }

        // ошибка ответа
        public event OnErrorDelegate ErrorResp;
        public delegate void OnErrorDelegate(object Sender, ErrEventArgs e);

        // событие, при ошибке ответа
        public void OnErrorResp(ErrEventArgs e) { if (ErrorResp != null) { ErrorResp(this, e); } }

        // список типов ошибок
        public enum ErrorAnswer { ErrorServer, ErrorConnect, ErrorProcessing, ErrorLogin };

        // локер для блокировки записи/чтения в буфер ответа
        private object locker = new object();
        // таймер проверок
        private System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
        // таймаут на запрос
        DateTime dtTimeOut = DateTime.MaxValue;

        /// <summary>
        /// The timer is only set up here; it first runs when a Request method queues a body.
        /// </summary>
        public PHPService()
        {
            this.InitializeComponent();
            // установка таймера
            this.tmr.Interval = 100;
            this.tmr.Tick += new EventHandler(Timer_Tick);
        }

        /// <summary>
        /// Adding to the container lets disposing the container dispose this component, which also
        /// aborts a running worker.
        /// </summary>
        public PHPService(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            // установка таймера
            this.tmr.Interval = 100;
            this.tmr.Tick += new EventHandler(Timer_Tick);
            // инициализациz локера
            this.locker = new object();
        }

        /** ПРОЦЕДУРЫ */

        // функция разбивает строку разделителем splitChar
        // с выводом разделенных данных в список строк List<string>
        public static List<string> GetStringList(string str, char splitChar)
        {
            // Splits on splitChar only where it is preceded by an even number of backslashes. For
            // "a\~b~c" with '~', the first '~' has one backslash and is skipped, giving ["a~b",
            // "c"]. The result always has at least one element: an empty string gives [""].
            List<string> Split = new List<string>();
            int i = 0;
            int j = 0;
            while (true)
            {
                if (i > str.Length) break;
                int k = str.IndexOf(splitChar, i);
                if (k == -1) break;
                int c = 0;
                // Counts the run of backslashes just before the separator, stopping at i so the
                // count never reaches back past the previous separator found.
                for (int n = k - 1; n >= i; n--)
                {
                    if (str[n] != '\\') break;
                    c++;
                }
                // если слэшей четное количество, то разделяем
                if (c % 2 == 0)
                {
                    // Removes the escaping backslash from separators kept inside the piece. A
                    // doubled backslash before a real separator stays as it is, because the
                    // separator itself is not part of the substring.
                    Split.Add(str.Substring(j, k - j).Replace("\\" + (char)splitChar, ((char)splitChar).ToString()));
                    j = k + 1;
                }
                i = k + 1;
            }
            // A trailing separator leaves j equal to the length, so "x~" yields ["x", ""] and
            // keeps the empty last field.
            if (j >= str.Length)
            {
                Split.Add("");
            }
            else
            {
                Split.Add(str.Substring(j, str.Length - j).Replace("\\" + (char)splitChar, ((char)splitChar).ToString()));
            }
            return Split;
        }

        // функция для получения MD5 хэша
        public static string GetMD5(string s)
        {
            // Hashes the UTF-8 bytes and writes each byte as two hex digits, giving a 32-character
            // lowercase string.
            byte[] buf = (new MD5CryptoServiceProvider()).ComputeHash(Encoding.UTF8.GetBytes(s));
            StringBuilder str = new StringBuilder(32);
            foreach (byte b in buf) str.Append(b.ToString("X2"));
            return (str.ToString().ToLower());
        }

        // генерация строки даты MySql
        public static string GetMySqlDateTime(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        // генерация строки параметра POST метода
        public static string GetPostParam(string ParamName, string ValueString)
        {
            // Escapes '%' first so the '%' in the later %26 and %2B is not escaped again. For
            // example, "a&b+c%" becomes "a%26b%2Bc%25". The leading '&' lets the result be
            // appended straight after the login prefix built by RequestData. ParamName is not
            // escaped.
            return "&" + ParamName + "=" + ValueString.Replace("%", "%25").Replace("&", "%26").Replace("+", "%2B");
        }

        // выполнение таймера
        private void Timer_Tick(Object source, EventArgs e)
        {
            // останавливаем таймер для проверки запроса
            this.tmr.Stop();

            // The timer was stopped first so a tick cannot re-enter while event handlers run. Each
            // path below that leaves work pending starts it again.
            try
            {
                // таймаут
                if (th != null && th.IsAlive)
                {
                    // While the worker is alive, the only thing checked is the deadline; results
                    // are read only after the thread has ended.
                    if (DateTime.Now >= dtTimeOut)
                    {
                        // th is cleared so the next tick skips this branch. connRes stays None
                        // because an aborted worker returns without writing, so the following tick
                        // starts the next queued body.
                        th.Abort();
                        th = null;
                        // запрос снимается с очереди здесь: прерванный поток результата не пишет
                        PostStrList.RemoveAt(0);

                        // выдаем ошибку
                        OnErrorResp(new ErrEventArgs(ErrorAnswer.ErrorConnect, "ТАЙМАУТ (10 секунд)"));
                    }

                    // вовращаем таймер
                    this.tmr.Start();
                    // Returning here also skips the queue check at the end, which is why the timer
                    // is restarted just above.
                    return;
                }
                // проверяем результат
                if (connRes != CommResult.None)
                {
                    // была ошибка
                    if (connRes == CommResult.Error)
                    {
                        // The worker always sets connEx together with Error, so Message is
                        // available here.
                        OnErrorResp(new ErrEventArgs(ErrorAnswer.ErrorConnect, connEx.Message));
                    }
                    // запрос выполнен
                    if (connRes == CommResult.Done)
                    {
                        ParseAnswer();
                    }
                    // очищаем переменные
                    connRes = CommResult.None;
                    // The head leaves the queue only after its result is handled. The next body is
                    // started on a later tick, not in this one.
                    PostStrList.RemoveAt(0);
                }
                else // проверяем очередь, возможно появились новые запросы
                {
                    // Reached when no result is waiting and no worker is alive. Fields left over
                    // from the previous request are cleared before the new thread can write them.
                    if (PostStrList.Count > 0)
                    {
                        // очищаем переменные
                        answer = "";
                        connEx = null;
                        // This 10-second deadline is separate from the request's own Timeout
                        // setting, which the worker passes to HttpWebRequest.
                        dtTimeOut = DateTime.Now.AddSeconds(10);

                        th = new Thread(StartResponse);
                        // The queued body is read from the head without removing it, so the head
                        // is still the request in flight when its result or timeout is handled.
                        ConnectData Connection = Conn.Clone(PostStrList[0]);
                        th.Start(Connection);
                    }
                }
            }
            // если есть непредвиденная ошибка, очищаем переменные таймаута и результата
            catch (Exception err)
            {
                // After an unexpected failure the current head is dropped and the state is reset,
                // so the queue moves on to the next body.
                OnErrorResp(new ErrEventArgs(ErrorAnswer.ErrorProcessing, "Ошибка компонента PHPService: " + err.Message + "\r\nТрассировка: " + err.StackTrace));
                dtTimeOut = DateTime.MaxValue;
                connRes = CommResult.None;
                PostStrList.RemoveAt(0);
            }
            // запускаем таймер  повторно
            if (PostStrList.Count > 0)
            {
                this.tmr.Start();
            }
            else
            {
                // With the queue empty, the timer stays stopped and the deadline is reset until
                // the next Request call.
                dtTimeOut = DateTime.MaxValue;
            }

        }

        // разбор ответа
        private void ParseAnswer()
        {
            // разбираем принятую строку
            List<string> strL = GetStringList(answer, '~');
            // если меньше двух элементов, то выдаем ошибку, т.к. данные неправильные
            if (strL.Count < 2)
            {
                // At least two fields are required, so a bare keyword such as "DONE" with no '~'
                // is reported as unreadable.
                OnErrorResp(new ErrEventArgs(ErrorAnswer.ErrorServer, "Невозможно разобрать ответ: " + answer));
                return;
            }

            // смотрим какой первый элемент
            switch (strL[0])
            {
                // ошибка на стоороне базы
                case "ERROR":
                    OnErrorResp(new ErrEventArgs(ErrorAnswer.ErrorServer, "Ошибка на стороне сервиса: " + answer));
                    break;

                // пишут ошибку, что неправильный логин или пароль
                case "NOT_LOGIN":
                    OnErrorResp(new ErrEventArgs(ErrorAnswer.ErrorLogin, "Не удалось авторизироваться"));
                    break;

                // получили данные - выводим
                case "DONE":
                    // Handlers receive the whole split list, with "DONE" still at index 0. For
                    // "DONE~5~x", they get ["DONE", "5", "x"].
                    OnResponseData(strL);
                    break;

                // логин уже существует
                case "LOGIN_EXIST":
                    OnRegist(new RegistEventArgs("Такой логин уже существует"));
                    break;

                // регистрация прошла успешно
                case "REGIST_OK":
                    // An empty error string makes RegistEventArgs.Error false, which marks
                    // success.
                    OnRegist(new RegistEventArgs(""));
                    break;

                // пароль изменен успешно
                case "CHANGE_PASS_OK":
                    OnChangePass(new RegistEventArgs(""));
                    break;

                // пришла неопознанная строка
                default:
                    OnErrorResp(new ErrEventArgs(ErrorAnswer.ErrorServer, "Пришел неизвестный ответ: '" + strL[0] + "'"));
                    break;
            }

        }

        // генерация и выполнение запроса
        private void StartResponse(Object o)
        {
            // запуск запроса в отдельном потоке
            ConnectData Connection = (ConnectData)o;

            HttpWebRequest req;
            try
            {
                string url = Connection.url;
                // если используется прокси, добавляем к url номер потока
                if (Connection.proxy)
                {
                    // The counter is appended with '&', so it becomes an extra query parameter
                    // only if the URL already has a query string. Being a ushort, it wraps from
                    // 65535 to 0.
                    url = url + "&up=" + proxyCnt.ToString();
                    proxyCnt++;
                }
                req = (HttpWebRequest)(WebRequest.Create(url));
                // запрет кэширования
                System.Net.Cache.HttpRequestCachePolicy noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                // Every poll must reach the service, so caching is disabled both for storing and
                // for serving the reply.
                req.CachePolicy = noCachePolicy;
                // если используем прокси ставим настройки
                if (Connection.proxy)
                {
                    WebProxy wp = new WebProxy(Connection.proxyAddr, Connection.proxyPort);
                    if (Connection.proxyAuten)
                        wp.Credentials = new NetworkCredential(Connection.proxyLogin, Connection.proxyPass);

                    req.Proxy = wp;
                }
                // настройка методa
                req.Method = "POST";
                req.Timeout = Connection.timeout;
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] sendbuf = Encoding.UTF8.GetBytes(Connection.postStr);
                // ContentLength is the UTF-8 byte count, which is larger than the character count
                // for non-ASCII text.
                req.ContentLength = sendbuf.Length;
                System.IO.Stream sendStream = req.GetRequestStream();
                sendStream.Write(sendbuf, 0, sendbuf.Length);
                sendStream.Close();
            }
            catch (Exception e)
            {
                // поток, прерванный по таймауту, результата не пишет: запрос уже снят с очереди
                if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0) return;
                // Failures while sending are reported the same way as failures while receiving,
                // and the second try block is skipped.
                lock (locker)
                {
                    connEx = e;
                    connRes = CommResult.Error;
                    return;
                }
            }
            // GetResponse blocks until the reply arrives or req.Timeout expires. The Timer_Tick
            // deadline can abort the thread sooner.
            try
            {
                // запрос
                HttpWebResponse HttpWResp = (HttpWebResponse)(req.GetResponse());
                System.IO.StreamReader sr = new System.IO.StreamReader(HttpWResp.GetResponseStream(), Encoding.UTF8);
                string ResponseString = sr.ReadToEnd();
                HttpWResp.Close();
                // answer and connRes are set together under the lock, so Timer_Tick sees Done only
                // with the full reply in place.
                lock (locker)
                {
                    answer = ResponseString;
                    connRes = CommResult.Done;
                }
            }
            catch (Exception e)
            {
                // поток, прерванный по таймауту, результата не пишет: запрос уже снят с очереди
                if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0) return;
                lock (locker)
                {
                    connEx = e;
                    connRes = CommResult.Error;
                    return;
                }
            }
        }
        
        // строка последнего запроса
        private string lastPostString = "";
        public string LastPostString { get { return lastPostString; } }


        // ответ сервера
        private string answer = "";
        public string LastAnswerString { get { return answer; } }

        // запись в очередь запроса для выборки записей
        public void RequestData(string PostData)
        {
            // PostData is expected to begin with '&', as GetPostParam output does. With Login
            // "bob", hash "h" and GetPostParam("q", "1"), the queued body is "l=bob&p=h&q=1".
            // Login itself is not escaped.
            this.PostStrList.Add("l=" + Login + "&p=" + md5Pass + PostData);
            this.lastPostString = "l=" + Login + "&p=" + md5Pass + PostData;
            this.tmr.Start();
        }

        // запись в очередь для регистрации
        public void RequestRegistration(string login, string md5Pass)
        {
            // Uses the given login and hash, not the Login and md5Pass fields. The hash goes in
            // pn, and reg=1 selects registration.
            this.PostStrList.Add("l=" + login + "&pn=" + md5Pass + "&reg=1");
            this.lastPostString = "l=" + login + "&pn=" + md5Pass + "&reg=1";
            this.tmr.Start();
        }

        // запись в очередь запроса для смены пароля
        public void RequestChangePass(string md5NewPass)
        {
            // Sends the current hash as p and the new one as pn, with reg=2. The md5Pass field is
            // not changed here.
            this.PostStrList.Add("l=" + Login + "&p=" + md5Pass + "&pn=" + md5NewPass + "&reg=2");
            this.lastPostString = "l=" + Login + "&p=" + md5Pass + "&pn=" + md5NewPass + "&reg=2";
            this.tmr.Start();
        }

        // очистка ресурсов: через Component.Dispose, как и из контейнера
        public void Dispose()
        {
            // Hides the inherited Dispose, but base.Dispose() still calls the Dispose(bool)
            // override below.
            base.Dispose();
        }

        // класс для ответа
        public class RespEventArgs : EventArgs
        {
            public List<string> strL;

            public RespEventArgs(List<string> strL)
            {
                this.strL = strL;
            }
        }

        // класс для ответа регистрации
        public class RegistEventArgs : EventArgs
        {
            public bool Error; // если есть лошибка при регистрации / смене пароля
            public string ErrorString = "";

            public RegistEventArgs(string ErrorString)
            {
                // Error is true exactly when ErrorString is non-empty.
                this.Error = ErrorString != "";
                this.ErrorString = ErrorString;
            }
        }

        // класс ошибок ответа
        public class ErrEventArgs : EventArgs
        {
            public ErrorAnswer Answer;
            public string ErrorString = "";

            /// <summary>
            /// Answer tells the kind of failure: connection or timeout, server reply, login, or an
            /// internal exception.
            /// </summary>
            public ErrEventArgs(ErrorAnswer Answer, string ErrorString)
            {
                this.Answer = Answer;
                this.ErrorString = ErrorString;
            }
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Aborting the worker and disposing the timer stops polling, so no event is raised after
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // поток ждущий ответа сервиса тоже жив, но не Running
                if (th != null && th.IsAlive)
                {
                    th.Abort();
                }
                this.tmr.Dispose();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    } // конец класс
} // конец неймспейса
