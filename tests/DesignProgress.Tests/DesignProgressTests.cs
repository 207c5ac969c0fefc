/*
 * Exercises the background-treatment framework and its window helpers under xUnit. Each Traitment
 * test builds a main window with MainWindow, registered with WindowsManager so completions come
 * back to the test thread. It then starts a job and runs the message loop with Pump until a flag
 * set by TraitmentComplete, or a control found by Find or FindText, shows the expected state. The
 * later tests cover GraphicWaiter painting, the self-closing ProgressAlertWindow, cropping by
 * Cadreur, and SendInternetMail talking to a small SMTP listener run on a background thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ObnoTor;
using TemplateObjet;
using Xunit;

// The jobs share the main window of WindowsManager: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DesignProgress.Tests
{
    public class DesignProgressTests
    {
        /// <summary>
        /// Runs the message loop in 10 ms slices until Until holds or TimeOutMs passes, then checks
        /// Until once more so a condition that turns true on the last slice still counts; given a
        /// condition that is always false it becomes a plain timed pump, as the 200 and 300 ms
        /// waits below use it.
        /// </summary>
        static bool Pump(Func<bool> Until, int TimeOutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(TimeOutMs);
            while (!Until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return Until();
        }

        /// <summary>The program's main window, on this thread: completions are sent to it.</summary>
        static VForm MainWindow()
        {
            VForm f = new VForm();
            f.Text = "Principale";
            f.Show();
            // The handle is awaited after registration because completions are delivered to this
            // window through the message loop, which needs a created handle.
            WindowsManager.Manager.SetMainWindow(f);
            Pump(() => f.IsHandleCreated);
            return f;
        }

        /// <summary>
        /// Depth-first search that tests each child before descending into it, so the first match
        /// in control order wins; null when nothing matches.
        /// </summary>
        static T Find<T>(Control Parent) where T : Control
        {
            foreach (Control c in Parent.Controls)
            {
                if (c is T) return (T)c;
                T found = Find<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Same depth-first walk as Find, matching the exact Text; this is how the progress
        /// window's labels such as "70%" are located.
        /// </summary>
        static Control FindText(Control Parent, string Text)
        {
            foreach (Control c in Parent.Controls)
            {
                if (c.Text == Text) return c;
                Control found = FindText(c, Text);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void BeginExecute_runs_in_background_shows_progress_and_cancels()
        {
            using (VForm main = MainWindow())
            {
                // A control on the main window, used to check that the window is disabled while
                // the job runs and enabled again afterwards.
                MelnoBex.VCheckBox saisie = new MelnoBex.VCheckBox();
                main.Controls.Add(saisie);
                Traitment t = new Traitment("Import des articles");
                t.QuietTime = 100;
                int worker = 0, ending = 0;
                object donnee = null;
                Exception error = null;
                // Worker body: records its thread and first context datum, sets two steps with 4
                // of 10 done on the second, then loops until CancelCheck throws.
                t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    worker = Thread.CurrentThread.ManagedThreadId;
                    donnee = Source.ContextDatas[0];
                    Stats.AddStep(new ProgressStep("Lecture", "", true));
                    Stats.AddStep(new ProgressStep("Ecriture", "", true));
                    Stats.ChangeToStep(1, 10);
                    Stats.CurrentNbMade = 4;
                    // The loop has no exit of its own; only the CancelException raised by
                    // CancelCheck after Cancel ends it.
                    while (true) { Source.CancelCheck(); Thread.Sleep(10); }
                };
                t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool Handled)
                {
                    ending = Thread.CurrentThread.ManagedThreadId;
                    error = Error;
                    Handled = true;
                };
                // "ARTICLES" is expected back as ContextDatas[0] inside the worker.
                t.BeginExecute(main, "ARTICLES");
                Assert.False(saisie.Enabled);

                // QuietTime is 100 here, and the window is expected to appear while the endless
                // worker runs.
                Assert.True(Pump(() => t.ProgressWindow != null && t.ProgressWindow.Visible));
                Assert.Equal("Import des articles", t.ProgressWindow.Text);
                // second step of two, 4 of 10 done: 50 + 20 %
                Assert.True(Pump(() => FindText(t.ProgressWindow, "70%") != null));
                Assert.NotNull(FindText(t.ProgressWindow, "2. Ecriture"));

                // User cancellation through the progress control, expected to surface as a
                // CancelException with SystemAbort false.
                Find<VProgressControl>(t.ProgressWindow).Cancel();
                t.EndExecute(5000);
                Assert.True(Pump(() => error != null));

                Assert.IsType<CancelException>(error);
                Assert.False(((CancelException)error).SystemAbort);
                Assert.Equal("ARTICLES", donnee);
                // TraitmentProc must run on another thread while TraitmentComplete comes back on
                // the test thread.
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, worker);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, ending);
                // After completion the progress window is released and the main window's controls
                // are enabled again.
                Assert.Null(t.ProgressWindow);
                Assert.True(saisie.Enabled);
            }
        }

        [Fact]
        public void A_quick_run_returns_its_result_without_a_progress_window()
        {
            using (VForm main = MainWindow())
            {
                Traitment t = new Traitment();
                t.QuietTime = 100;
                bool complete = false;
                // Starts non-null so that the null assertion proves the handler ran and received
                // no error.
                Exception error = new Exception("not called");
                t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) { Source.ContextReturnData = "fait"; };
                t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool Handled) { complete = true; error = Error; };
                t.BeginExecute(main);
                t.EndExecute(5000);
                Assert.True(Pump(() => complete));
                // An extra 300 ms, beyond the 100 ms QuietTime, gives a progress window time to
                // appear; the null check below then shows that a run finished this fast never
                // opens one.
                Pump(() => false, 300);

                Assert.Null(error);
                Assert.Equal("fait", t.ContextReturnData);
                Assert.False(t.Executing);
                Assert.Null(t.ProgressWindow);
            }
        }

        [Fact]
        public void GraphicProc_runs_on_the_main_window_and_its_error_ends_the_run()
        {
            using (VForm main = MainWindow())
            {
                Traitment t = new Traitment();
                int graphic = 0;
                Exception error = null;
                // GraphicProc is expected on the UI thread, unlike TraitmentProc, and its
                // exception is passed to TraitmentComplete as the run's error.
                t.GraphicProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    graphic = Thread.CurrentThread.ManagedThreadId;
                    throw new InvalidOperationException("affichage");
                };
                t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool Handled) { error = Error; Handled = true; };
                t.BeginExecute(main);
                t.EndExecute(5000);
                Assert.True(Pump(() => error != null));

                Assert.Equal(Thread.CurrentThread.ManagedThreadId, graphic);
                Assert.Equal("affichage", error.Message);
            }
        }

        [Fact]
        public void A_running_treatment_refuses_a_second_start_and_stops_when_its_window_closes()
        {
            using (VForm main = MainWindow())
            {
                VForm fenetre = new VForm();
                fenetre.Show();
                Traitment t = new Traitment();
                // With QuietTime at -1 the test relies on nothing but the running state and the
                // window's closing.
                t.QuietTime = -1;
                Exception error = null;
                t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    while (true) { Source.CancelCheck(); Thread.Sleep(10); }
                };
                t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool Handled) { error = Error; Handled = true; };
                t.BeginExecute(fenetre);

                // A second start while Executing must throw a plain Exception with this exact
                // message.
                Exception again = Assert.Throws<Exception>(() => t.BeginExecute(fenetre));
                Assert.Equal("Traitement déjà en cours!", again.Message);

                // Closing the window the job was started on cancels it with SystemAbort true,
                // unlike the user cancel of the first test.
                fenetre.Close();
                t.EndExecute(5000);
                Assert.True(Pump(() => error != null));
                Assert.True(((CancelException)error).SystemAbort);
            }
        }

        [Fact]
        public void Execute_without_window_throws_or_logs_the_error()
        {
            List<logger.LogEntry> critical = new List<logger.LogEntry>();
            logger.LogMsgEventHandler log = delegate(logger.LogEntry Entry) { critical.Add(Entry); };
            logger.RensarenLogs.logs.NewLogCritical += log;
            try
            {
                bool handled = false;
                Traitment t = new Traitment();
                t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) { throw new IOException("disque"); };
                // Handled follows the local flag so that the same treatment can be run once
                // unhandled and once handled.
                t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool Handled) { Handled = handled; };

                // a synchronous caller that asks for errors gets them
                t.ThrowErrors = true;
                // With ThrowErrors the synchronous Execute rethrows the worker's IOException, and
                // Executing is false again afterwards.
                Assert.Throws<IOException>(() => t.Execute());
                Assert.False(t.Executing);

                // otherwise they go to the log, unless the completion handler took them
                t.ThrowErrors = false;
                t.Execute();
                // Unhandled and not thrown, the error produces exactly one critical log entry
                // carrying the original exception.
                Assert.Single(critical);
                Assert.Equal("disque", critical[0].Ex.Message);
                handled = true;
                t.Execute();
                // Still one entry: once the handler sets Handled, the second failure is not
                // logged.
                Assert.Single(critical);
            }
            finally
            {
                logger.RensarenLogs.logs.NewLogCritical -= log;
            }
        }

        [Fact]
        public void Execute_under_a_parent_treatment_is_cancelled_with_it()
        {
            ProgressTraitment parent = new ProgressTraitment();
            Traitment t = new Traitment();
            t.ThrowErrors = true;
            t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // Cancelling the parent inside the child's body makes the child's own CancelCheck
                // throw, so cancellation travels from parent to child.
                parent.UserCancel();
                Source.CancelCheck();
            };
            Assert.Throws<CancelException>(() => t.Execute(parent));
        }

        [Fact]
        public void Execute_takes_the_form_of_a_leading_control_and_Cacher_needs_no_window()
        {
            using (VForm main = MainWindow())
            {
                Panel zone = new Panel();
                main.Controls.Add(zone);
                Traitment t = new Traitment();
                // With Cacher set, no visible window is needed; Execute is given a panel, and its
                // form is used for the run.
                t.Cacher = true;
                object donnee = null;
                bool complete = false;
                t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) { donnee = Source.ContextDatas[0]; };
                t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool Handled) { complete = true; };
                // The completion here arrives through the message loop, which is why the test
                // pumps until it is seen.
                t.Execute(zone, "ARTICLES");
                Assert.True(Pump(() => complete));
                Assert.Equal("ARTICLES", donnee);
            }
        }

        [Fact]
        public void GraphicWaiter_shows_the_animation_after_its_delay_and_an_error_at_any_time()
        {
            using (Form f = new Form())
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                f.Show();
                GraphicWaiter w = new GraphicWaiter(f);
                w.Text = "Chargement";
                int shown = 0;
                w.EvAffichageProgress += delegate { shown++; };

                w.StartWait();
                Assert.True(w.Waiting);
                // Paint returns false right after StartWait, before the waiter's delay, and true
                // once the animation is due.
                Assert.False(w.Paint(g));
                Assert.True(Pump(() => w.Paint(g)));
                Pump(() => false, 200);
                // After 200 more ms the display event has fired exactly once, so it is not raised
                // again on each paint.
                Assert.Equal(1, shown);

                w.StopWait();
                // After StopWait nothing is drawn, but DisplayError makes Paint draw again, and an
                // empty message clears the error.
                Assert.False(w.Paint(g));
                w.DisplayError("Erreur de lecture");
                Assert.True(w.Paint(g));
                w.DisplayError("");
                Assert.False(w.Paint(g));
            }
        }

        [Fact]
        public void GraphicWaiter_shows_an_error_before_any_wait()
        {
            using (Form f = new Form())
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The form is never shown and no wait is started; an error is still painted.
                GraphicWaiter w = new GraphicWaiter(f);
                w.DisplayError("Erreur de lecture");
                Assert.True(w.Paint(g));
            }
        }

        [Fact]
        public void ProgressAlertWindow_closes_itself_once_complete()
        {
            ProgressAlertWindow w = new ProgressAlertWindow("Sauvegarde");
            Assert.True(w.Visible);
            // At 40% the window stays open through a 300 ms pump; reaching 100 makes it dispose
            // itself within the six seconds allowed.
            w.PercentMade = 40;
            Pump(() => false, 300);
            Assert.False(w.IsDisposed);
            w.PercentMade = 100;
            Assert.True(Pump(() => w.IsDisposed, 6000));
        }

        [Fact]
        public void Cadreur_cuts_the_framed_part_of_the_picture()
        {
            using (Cadreur c = new Cadreur())
            using (Bitmap photo = new Bitmap(800, 600))
            {
                // A fixed 96 dpi, so the frame in pixels maps one to one onto the picture.
                photo.SetResolution(96, 96);
                using (Graphics g = Graphics.FromImage(photo))
                {
                    g.Clear(Color.Blue);
                    g.FillRectangle(Brushes.Red, 100, 50, 200, 100);
                }
                c.SetSnapSize(new Size(200, 100));
                Zoomeur z = Find<Zoomeur>(c);
                z.Img = photo;
                // The frame covers the red rectangle exactly: 200 by 100 at (100, 50).
                z.SnapArea = new Rectangle(100, 50, 200, 100);

                // Size(0, 0) keeps the frame's own size of 200 by 100; pixel (100, 50) of the cut
                // lies at (200, 100) on the photo, inside the red area.
                using (Bitmap cut = (Bitmap)c.GetFinalImage(new Size(0, 0), true))
                {
                    Assert.Equal(new Size(200, 100), cut.Size);
                    Assert.Equal(Color.Red.ToArgb(), cut.GetPixel(100, 50).ToArgb());
                }
                // a wanted width keeps the frame's ratio
                using (Image big = c.GetFinalImage(new Size(400, 400), true))
                {
                    // The requested 400 by 400 becomes 400 by 200: the width is kept and the
                    // height follows the 2:1 ratio of the frame.
                    Assert.Equal(new Size(400, 200), big.Size);
                }
            }
        }

        [Fact]
        public void SendInternetMail_sends_through_the_smtp_server()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 25);
            server.Start();
            List<string> received = new List<string>();
            // Minimal SMTP dialogue: a 220 greeting, 250 for each command, 354 after DATA, 250
            // when the lone "." ends the body, 221 on QUIT; every line read is recorded for the
            // assertions.
            Thread smtp = new Thread(delegate()
            {
                using (TcpClient client = server.AcceptTcpClient())
                using (NetworkStream ns = client.GetStream())
                using (StreamReader r = new StreamReader(ns))
                using (StreamWriter wr = new StreamWriter(ns))
                {
                    // A 10 s read timeout and a background thread keep a stalled exchange from
                    // hanging the run.
                    ns.ReadTimeout = 10000;
                    wr.NewLine = "\r\n";
                    wr.AutoFlush = true;
                    wr.WriteLine("220 test");
                    string line;
                    bool data = false;
                    while ((line = r.ReadLine()) != null)
                    {
                        received.Add(line);
                        if (data)
                        {
                            if (line == ".") { data = false; wr.WriteLine("250 ok"); }
                        }
                        else if (line.StartsWith("DATA")) { data = true; wr.WriteLine("354 go"); }
                        else if (line.StartsWith("QUIT")) { wr.WriteLine("221 bye"); break; }
                        else wr.WriteLine("250 ok");
                    }
                }
            });
            smtp.IsBackground = true;
            smtp.Start();
            try
            {
                using (VForm main = MainWindow())
                {
                    bool finished = false;
                    Exception error = null;
                    SendInternetMail mail = new SendInternetMail("127.0.0.1", "");
                    mail.Finish += delegate(Traitment Source, Exception Error, ref bool Handled) { finished = true; error = Error; };
                    MailMessage message = new MailMessage();
                    message.To.Add("support@example.com");
                    message.Subject = "Journal";
                    message.Body = "Contenu du journal";
                    mail.Send(main, message);

                    // Sending runs as a treatment, so the test pumps up to 15 s for Finish, then
                    // checks the default sender and the body in what the listener received.
                    Assert.True(Pump(() => finished, 15000));
                    Assert.Null(error);
                    Assert.Contains(received, l => l.StartsWith("MAIL FROM:") && l.Contains("nobody@shopmail.example"));
                    Assert.Contains(received, l => l.Contains("Contenu du journal"));
                }
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void SendInternetMail_reports_a_mail_that_was_not_sent()
        {
            using (VForm main = MainWindow())
            {
                bool finished = false;
                Exception error = null;
                // no server listens on this address
                SendInternetMail mail = new SendInternetMail("127.0.0.2", "");
                mail.Finish += delegate(Traitment Source, Exception Error, ref bool Handled) { finished = true; error = Error; Handled = true; };
                MailMessage message = new MailMessage();
                message.To.Add("support@example.com");
                mail.Send(main, message);

                Assert.True(Pump(() => finished, 15000));
                // A connection that fails is reported through Finish as a non-null error rather
                // than thrown.
                Assert.NotNull(error);
            }
        }
    }
}
