using System; using System.Linq; using System.Reflection; using System.Windows.Forms; using Xunit; using Xunit.Abstractions;
namespace BackgroundMusicSystem.Tests {
 [Collection("Program database")]
 public class ZZTryDialogs {
  readonly DatabaseFixture db; readonly ITestOutputHelper o;
  public ZZTryDialogs(DatabaseFixture db, ITestOutputHelper o) { this.db = db; this.o = o; }
  static string Catch(Action a) {
    string got = null; var before = Application.OpenForms.Cast<Form>().ToList();
    var t = new Timer { Interval = 100 }; int n = 0;
    t.Tick += (s, e) => { n++; var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !before.Contains(x) && x.Modal); if (f == null) { if (n > 100) t.Stop(); return; } t.Stop(); got = f.GetType().Name + " [" + f.Text + "]"; f.Close(); };
    t.Start(); try { a(); } catch (Exception ex) { got = "EXC " + ex.GetType().Name + ": " + ex.Message; } t.Stop(); return got; }
  static object Call(object o, string m) => o.GetType().GetMethod(m, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, new object[m.EndsWith("_Click") ? 2 : 0].Select(x => (object)null).ToArray());
  [Fact] public void Try() {
    var ml = new MessageLibrary(); ml.Show(); Application.DoEvents();
    o.WriteLine("ExactManager: " + Catch(() => ml.ExactTimeEventsToolStripMenuItem_Click(null, EventArgs.Empty)));
    var sle = new FrmSetListEditor(); sle.Show(); Application.DoEvents();
    o.WriteLine("PopupLibrary: " + Catch(() => sle.GetType().GetMethod("toolStripButton1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sle, new object[] { null, EventArgs.Empty })));
    var op = new frmOverridePlayer(); 
    o.WriteLine("AddNewOverride: " + Catch(() => op.GetType().GetMethod("createNewPlaylist", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(op, null)));
    var mu = new ManageUsers(); mu.Show(); Application.DoEvents();
    mu.GetType().GetField("_selectedUser", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mu, new Security.User { Name = "x" });
    o.WriteLine("ChangePassword: " + Catch(() => mu.UltraButtonChangePassword_Click(null, EventArgs.Empty)));
    o.WriteLine("SelectCategory: " + Catch(() => { using (var d = new DialogSelectMessageCategory()) d.ShowDialog(); }));
    o.WriteLine("NewUser: " + Catch(() => { using (var d = new NewUser()) d.ShowDialog(); }));
  } } }
