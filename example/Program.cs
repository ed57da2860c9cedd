using System;
using System.IO;
using System.Windows;
using topo_render_v4;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.txt");
            Application app = new Application();
            Window window = new Window { Title = "topo_render_v4", Width = 900, Height = 600 };
            UserControl1 control = new UserControl1(path);
            // send_cor is raised with no null check, so a handler must be attached before the first click.
            control.send_cor += (sender, e) =>
                window.Title = String.Format("X {0:F2}  Y {1:F2}  Z {2:F2}", e.x_value, e.y_value, e.z_value);
            window.Content = control;
            app.Run(window);
        }
    }
}
