/*
 * Renders a terrain surface, read from a text file of "x y z" lines, as a WPF 3D mesh with camera
 * switching, zoom, a coordinate readout and click markers. load_topo makes two passes over the
 * file: the first finds the bounding box and its centre, and the second builds one triangle per
 * three lines, shifted so that the centre sits at the origin. Every coordinate shown or sent later
 * adds the centre back. Triangles, the light and the markers share the topo group in a fixed child
 * order, which num_tr and cont_bo track for marker colour and removal. The mesh toggle rebuilds
 * everything by clearing and calling load_topo again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
namespace topo_render_v4
{
    /// <summary>
    /// Lógica de interacción para UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Bounding box of all vertices in file coordinates, filled by the first pass of load_topo;
        /// its extents also set the camera distance, the view width and the marker size.
        /// </summary>
        private double maxx;
        private double minx;
        private double maxy;
        private double miny;
        private double maxz;
        private double minz;
        /// <summary>
        /// Centre of the bounding box, subtracted from every vertex so the mesh is drawn around the
        /// origin, and added back when picked points are reported.
        /// </summary>
        private double cenx;
        private double ceny;
        private double cenz;
        /// <summary>
        /// Inset distance used by ret_pto3d in mesh mode: one 3000th of the smaller horizontal
        /// extent.
        /// </summary>
        private double wid;

        public delegate void MyControlEventHandler(object sender,
        MyControlEventArgs args);
        /// <summary>
        /// Raised by Mouse_Down with the clicked point in file coordinates.
        /// </summary>
        public event MyControlEventHandler send_cor;

        /// <summary>
        /// Camera mode: 1 is an orthographic top view, 2 is a perspective tilted 45° about X, and 3
        /// adds a 90° turn about Z; load_topo reads it to rebuild the same view after a reload.
        /// </summary>
        private int persp = 2;
        /// <summary>
        /// One scale shared by every camera's transform, so the zoom level survives camera
        /// switches.
        /// </summary>
        private ScaleTransform3D zoom = new ScaleTransform3D(1,1,1);
        /// <summary>
        /// Children are the triangles, then the light, then any markers, in that order.
        /// </summary>
        private Model3DGroup topo = new Model3DGroup();

        /// <summary>
        /// cont_bo counts triangles plus markers and num_tr counts triangles only; because the
        /// light sits at index num_tr, the last marker is at index cont_bo.
        /// </summary>
        private int cont_bo;
        private int num_tr;

        /// <summary>
        /// Scratch vertices of the triangle being built.
        /// </summary>
        private Point3D p1;
        private Point3D p2;
        private Point3D p3;

        /// <summary>
        /// True while mesh mode (inset triangles on a black background) is on.
        /// </summary>
        private bool check_;
        /// <summary>
        /// Kept so that mesh_act_Click can reload the same file.
        /// </summary>
        private string file_name;

        /// <summary>
        /// Loads the file after InitializeComponent, so the named viewport and buttons used by
        /// load_topo already exist.
        /// </summary>
        public UserControl1(string mesh_fi)
        {
            file_name = mesh_fi;
            InitializeComponent();
            load_topo(mesh_fi);
        }
        private void load_topo(string mesh_fi)
        {
            double x1, x2, x3, y1, y2, y3, z1, z2, z3, c1, c2, d1, d2, aux_x, aux_y, aux_z;

            string[] mesh = File.ReadAllLines(mesh_fi);
            // Seeded far outside normal data, so the first vertex replaces every bound.
            maxx = -1e10;
            maxy = -1e10;
            maxz = -1e10;
            minx = 1e10;
            miny = 1e10;
            minz = 1e10;
            for (int i = 0; i < mesh.Length; i++)
            {
                x1 = Convert.ToDouble(mesh[i].Split(' ')[0]);
                y1 = Convert.ToDouble(mesh[i].Split(' ')[1]);
                z1 = Convert.ToDouble(mesh[i].Split(' ')[2]);

                if (x1 > maxx)
                {
                    maxx = x1;
                }
                if (y1 > maxy)
                {
                    maxy = y1;
                }
                if (z1 > maxz)
                {
                    maxz = z1;
                }
                if (x1 < minx)
                {
                    minx = x1;
                }
                if (y1 < miny)
                {
                    miny = y1;
                }
                if (z1 < minz)
                {
                    minz = z1;
                }
            }

            // Midpoint of each range, e.g. x from 100 to 500 gives cenx = 300.
            cenx = (maxx + minx) / 2;
            ceny = (maxy + miny) / 2;
            cenz = (maxz + minz) / 2;

            // E.g. extents of 6000 by 3000 give wid = 1.
            wid = Math.Min(maxx - minx, maxy - miny) / 3000;

            // Lines are taken three at a time as one triangle: the two i++ inside plus the loop's
            // own step advance by three, so the line count is expected to be a multiple of three.
            for (int i = 0; i < mesh.Length; i++)
            {
                x1 = Convert.ToDouble(mesh[i].Split(' ')[0]) - cenx;
                y1 = Convert.ToDouble(mesh[i].Split(' ')[1]) - ceny;
                z1 = Convert.ToDouble(mesh[i].Split(' ')[2]) - cenz;
                i++;
                x2 = Convert.ToDouble(mesh[i].Split(' ')[0]) - cenx;
                y2 = Convert.ToDouble(mesh[i].Split(' ')[1]) - ceny;
                z2 = Convert.ToDouble(mesh[i].Split(' ')[2]) - cenz;
                i++;
                x3 = Convert.ToDouble(mesh[i].Split(' ')[0]) - cenx;
                y3 = Convert.ToDouble(mesh[i].Split(' ')[1]) - ceny;
                z3 = Convert.ToDouble(mesh[i].Split(' ')[2]) - cenz;
                // c and d are the edges from vertices 1 and 2 to vertex 3; c1*d2 - c2*d1 is the Z
                // of their cross product, positive when the triangle runs counterclockwise seen
                // from +Z. E.g. (0,0),(1,0),(0,1) gives c = (0,1), d = (-1,1) and a value of 1, so
                // there is no swap.
                c1 = x3 - x1;
                c2 = y3 - y1;
                d1 = x3 - x2;
                d2 = y3 - y2;

                // Swapping vertices 2 and 3 makes clockwise triangles counterclockwise, so every
                // triangle's front side (counterclockwise in WPF) faces the cameras, which look
                // down -Z.
                if (c1 * d2 - c2 * d1 < 0)
                {
                    aux_x = x2;
                    x2 = x3;
                    x3 = aux_x;

                    aux_y = y2;
                    y2 = y3;
                    y3 = aux_y;

                    aux_z = z2;
                    z2 = z3;
                    z3 = aux_z;

                }
                
                // Each call returns the inset copy of the middle vertex passed to it, with that
                // vertex's z, so p1 comes from vertex 2, p2 from vertex 3 and p3 from vertex 1;
                // the cyclic order, and so the winding, is kept.
                if (check_)
                {
                    p1 = ret_pto3d(x1, x2, x3, y1, y2, y3, z2, wid);
                    p2 = ret_pto3d(x2, x3, x1, y2, y3, y1, z3, wid);
                    p3 = ret_pto3d(x3, x1, x2, y3, y1, y2, z1, wid);
                }
                else
                {
                    //Se definen los 3 puntos del triangulo
                    p1 = new Point3D(x1, y1, z1);
                    p2 = new Point3D(x2, y2, z2);
                    p3 = new Point3D(x3, y3, z3);
                }

                // Each triangle is its own child, so child indexes map one to one onto triangles.
                topo.Children.Add(CreateTriangleModel(p1, p2, p3,1));
                num_tr++;
                cont_bo++;
            }
            // The zoom buttons are enabled only once a mesh exists.
            mas.IsEnabled = true;
            menos.IsEnabled = true;
            var topomodel = new ModelVisual3D();
            topomodel.Content = topo;
            mainViewport.Children.Add(topomodel);

            // Added after all triangles, so it lands at index num_tr; refre_Click depends on this
            // position.
            DirectionalLight Light = new DirectionalLight();
            Light.Color = Colors.White;
            Light.Direction = new Vector3D(0, 0.6, -1);
            topo.Children.Add(Light);

            if (persp == 1)
            {
                OrthographicCamera cameraOrtho = new OrthographicCamera();
                // The camera sits above the origin at a height equal to the larger extent; a width
                // of 1.1 times that extent leaves a 10% margin.
                cameraOrtho.Position = new Point3D(0, 0, Math.Max(maxx - minx, maxy - miny));
                cameraOrtho.LookDirection = new Vector3D(0, 0, -1);
                cameraOrtho.Width = Math.Max(1.1*(maxx-minx),1.1*(maxy-miny));

                mainViewport.Camera = cameraOrtho;

                Transform3DGroup myTransformGroup = new Transform3DGroup();
                myTransformGroup.Children.Add(zoom);
                mainViewport.Camera.Transform = myTransformGroup;
            }
            if (persp == 2)
            {
                PerspectiveCamera camera = new PerspectiveCamera();
                camera.Position = new Point3D(0, 0, Math.Max(maxx - minx, maxy - miny));
                camera.LookDirection = new Vector3D(0, 0, -1);
                camera.FieldOfView = 52;

                mainViewport.Camera = camera;

                // The rotation is applied before the zoom, both about the origin, swinging the
                // camera 45° about X so it views the surface at a slant.
                AxisAngleRotation3D rotacion = new AxisAngleRotation3D(new Vector3D(1, 0, 0), 0);

                Transform3DGroup myTransformGroup = new Transform3DGroup();
                myTransformGroup.Children.Add(new RotateTransform3D(rotacion));
                myTransformGroup.Children.Add(zoom);
                mainViewport.Camera.Transform = myTransformGroup;

                // The angle is set after the rotation is in the group, and the camera follows the
                // change.
                rotacion.Angle = 45;
            }
            if (persp == 3)
            {
                PerspectiveCamera camera = new PerspectiveCamera();
                camera.Position = new Point3D(0, 0, Math.Max(maxx - minx, maxy - miny));
                camera.LookDirection = new Vector3D(0, 0, -1);
                camera.FieldOfView = 52;

                mainViewport.Camera = camera;

                AxisAngleRotation3D rotacionx = new AxisAngleRotation3D(new Vector3D(1, 0, 0), 0);
                AxisAngleRotation3D rotacionz = new AxisAngleRotation3D(new Vector3D(0, 0, 1), 0);

                Transform3DGroup myTransformGroup = new Transform3DGroup();
                myTransformGroup.Children.Add(new RotateTransform3D(rotacionx));
                myTransformGroup.Children.Add(new RotateTransform3D(rotacionz));
                myTransformGroup.Children.Add(zoom);
                mainViewport.Camera.Transform = myTransformGroup;

                rotacionx.Angle = 45;
                rotacionz.Angle = 90;
                persp = 3;
            }
        }
        /// <summary>
        /// Returns the point inside the corner at (x2, y2) that lies wid from both edges meeting
        /// there, at height z. angulo1 and angulo2 are the directions, in radians, of edges 1→2 and
        /// 2→3.
        /// </summary>
        public Point3D ret_pto3d(double x1, double x2, double x3, double y1, double y2, double y3, double z, double wid)
        {
            const double pi = 3.14159;
            double x, y;

            double angulo2;
            double angulo1;
            // A vertical edge has no slope, so it gets π/2 or 3π/2 directly.
            if (x2 - x1 != 0)
            {
                    angulo1 = Math.Atan((y2 - y1) / (x2 - x1));
            }
            else
            {
                if (y2 - y1 < 0)
                {
                    angulo1 = (3 * pi / 2);
                }
                else
                {
                    angulo1 = (pi / 2);
                }
            }
            // Atan only gives (−π/2, π/2); adding π for leftward edges, or 2π for rightward
            // downward ones, moves the angle into a full turn. E.g. edge (−1,1): atan gives −π/4,
            // plus π gives 3π/4.
            if (y2 - y1 < 0)
            {
                if (x2 - x1 < 0)
                {
                        angulo1 = angulo1 + pi;
                }
                else
                {
                    angulo1 = angulo1 + 2 * pi;
                }
            }
            else
            {
                if (x2 - x1 < 0)
                {
                    angulo1 = angulo1 + pi;
                 }

            }
            if (x3 - x2 != 0)
            {
                    angulo2 = Math.Atan((y3 - y2) / (x3 - x2));
            }
            else
            {
                if (y3 - y2 < 0)
                {
                    angulo2 = (3 * pi / 2);
                }
                else
                {
                    angulo2 = (pi / 2);
                }
            }
            if (y3 - y2 < 0)
            {
                if (x3 - x2 < 0)
                {
                        angulo2 = angulo2 + pi;
                }
                else
                {
                    angulo2 = angulo2 + 2 * pi;
                }
            }
            else
            {
                if (x3 - x2 < 0)
                {
                    angulo2 = angulo2 + pi;
                }
            }

            // Worked example: (0,0),(1,0),(0,1) with wid w gives angulo1 = 0 and angulo2 = 3π/4,
            // so angulo1_1 = 7π/8 and angulo1_2 = π/8.
            double angulo1_1 = (pi - angulo1 + angulo2) / 2;
            double angulo1_2 = (pi - angulo1 - angulo2) / 2;

            // The distance from the corner to the inset point. In the example it is w/sin(7π/8) ≈
            // 2.613w, which moves the corner to (1 − 2.414w, w): w from y = 0 and w from x + y =
            // 1.
            double division = wid / Math.Sin(angulo1_1);

            x = x2 - Math.Cos(angulo1_2) * division;
            y = y2 + Math.Sin(angulo1_2) * division;
            return new Point3D(x, y, z);
        }
        /// <summary>
        /// Hit-tests under the cursor and shows the hit point, in file coordinates, in the three
        /// text boxes; nothing changes when nothing is hit.
        /// </summary>
        public void OnViewportMouseMove(object sender, MouseEventArgs args)
        {
            //RayMeshGeometry3DHitTestResult is your returned hit test result.

            RayMeshGeometry3DHitTestResult meshGeo3DHitResult =
            (RayMeshGeometry3DHitTestResult)VisualTreeHelper.HitTest(mainViewport, args.GetPosition(mainViewport));

            if (meshGeo3DHitResult != null)
            { // get the X/Y/Z Point coordinates of a triangle.
                coordx.Text = do_de(meshGeo3DHitResult.PointHit.X + cenx);
                coordy.Text = do_de(meshGeo3DHitResult.PointHit.Y + ceny);
                coordz.Text = do_de(meshGeo3DHitResult.PointHit.Z + cenz);
            }
        }
        /// <summary>
        /// Two decimals in the current culture, e.g. 12.3456 gives "12.35".
        /// </summary>
        public string do_de(double x)
        {
            return String.Format("{0:F2}", x);
        }
        /// <summary>
        /// col picks the colour (1 near-white for the terrain, 2 blue, 3 red); any other value
        /// leaves it black. The triangle is wrapped in its own group so it adds exactly one child
        /// to topo.
        /// </summary>
        private Model3DGroup CreateTriangleModel(Point3D p0, Point3D p1, Point3D p2, int col)
        {
            byte r = 0, g= 0, b = 0;
            MeshGeometry3D mesh = new MeshGeometry3D
            {
                Positions = { p0, p1, p2 },
                TriangleIndices = { 0, 1, 2 }
            };
            // calculate the normal for the triangle.
            Vector3D normal = CalculateNormal(p0, p1, p2);
            // One normal for the whole face.
            mesh.Normals.Add(normal);
            if (col == 1)
            {//blanco
                r = 240;
                g = 248;
                b = 255;
            }
            if (col == 2)
            {//azul
                r = 0;
                g = 0;
                b = 255;
            }
            if (col == 3)
            {//rojo
                r = 255;
                g = 0;
                b = 0;
            }
            Material material = new DiffuseMaterial(new SolidColorBrush(Color.FromRgb(r,g,b)));

            GeometryModel3D model = new GeometryModel3D(mesh, material);
            return new Model3DGroup { Children = { model } };
        }
        /// <summary>
        /// Cross product of the first edge and the second edge, so a counterclockwise triangle seen
        /// from +Z gets a +Z normal; its length is twice the triangle's area, since it is not
        /// normalised.
        /// </summary>
        private Vector3D CalculateNormal(Point3D p0, Point3D p1, Point3D p2)
        {
            var v0 = new Vector3D(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z);
            var v1 = new Vector3D(p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z);
            return Vector3D.CrossProduct(v0, v1);
        }

        /// <summary>
        /// On a left click over the surface, adds a small marker triangle at the hit point and
        /// reports that point through send_cor.
        /// </summary>
        public void Mouse_Down(object sender, MouseEventArgs e)
        {
            // Perform test to see if the current mouse position is over a 3D Visual object.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                double x, y, z, x1, y1, z1, x2, y2, x3, y3, height;
                RayMeshGeometry3DHitTestResult meshGeo3DHitResult =
                (RayMeshGeometry3DHitTestResult)VisualTreeHelper.HitTest(
                mainViewport, e.GetPosition(mainViewport));
                if (meshGeo3DHitResult != null)
                {
                    x = meshGeo3DHitResult.PointHit.X;
                    y = meshGeo3DHitResult.PointHit.Y;
                    z = meshGeo3DHitResult.PointHit.Z;
                    // With R the larger extent, the marker is an equilateral triangle of side
                    // R/100 centred on the hit point: base R/100, height R/100·sin 60°. E.g. R =
                    // 1000 gives vertices (x−5, y−2.89), (x+5, y−2.89) and (x, y+5.77).
                    height = Math.Max(maxx - minx, maxy - miny) / 50 * Math.Sin(3.14159 / 3);
                    x3 = x - Math.Max(maxx - minx, maxy - miny) / 200;
                    y3 = y - height/6;
                    x2 = x;
                    y2 = y + height/3;
                    x1 = x + Math.Max(maxx - minx, maxy - miny) / 200;
                    y1 = y - height/6;
                    // Lifted 1.5 units above the hit point so the marker sits over the surface
                    // rather than inside it.
                    z1 = z + 1.5;
                    // Left, right, top is counterclockwise from +Z, so the marker faces the
                    // camera.
                    Point3D p_3 = new Point3D(x3, y3, z1);
                    Point3D p_1 = new Point3D(x1, y1, z1);
                    Point3D p_2 = new Point3D(x2, y2, z1);

                    // The first marker after a load or a clear is red; later ones are blue.
                    if (cont_bo != num_tr)
                    {
                        topo.Children.Add(CreateTriangleModel(p_3, p_1, p_2, 2));
                    }
                    else
                    {
                        topo.Children.Add(CreateTriangleModel(p_3, p_1, p_2, 3));
                    }
                    cont_bo++;
                    // The hit point plus the centre, i.e. file coordinates.
                    MyControlEventArgs erArgs = new MyControlEventArgs(x+cenx,y+ceny,z+cenz);
                    send_cor(this , erArgs);
                }
            }
        }
        /// <summary>
        /// Same camera setup as mode 1 in load_topo, and records the mode so a reload keeps it.
        /// </summary>
        private void flat_Click(object sender, RoutedEventArgs e)
        {
            OrthographicCamera cameraOrtho = new OrthographicCamera();
            cameraOrtho.Position = new Point3D(0, 0, Math.Max(maxx - minx, maxy - miny));
            cameraOrtho.LookDirection = new Vector3D(0, 0, -1);
            cameraOrtho.Width = Math.Max(1.1 * (maxx - minx), 1.1 * (maxy - miny));

            mainViewport.Camera = cameraOrtho;

            Transform3DGroup myTransformGroup = new Transform3DGroup();
            myTransformGroup.Children.Add(zoom);
            mainViewport.Camera.Transform = myTransformGroup;
            persp = 1;
        }

        /// <summary>
        /// Same camera setup as mode 2 in load_topo, and records the mode.
        /// </summary>
        private void pers1_Click(object sender, RoutedEventArgs e)
        {
            PerspectiveCamera camera = new PerspectiveCamera();
            camera.Position = new Point3D(0, 0, Math.Max(maxx - minx, maxy - miny));
            camera.LookDirection = new Vector3D(0, 0, -1);
            camera.FieldOfView = 52;

            mainViewport.Camera = camera;

            AxisAngleRotation3D rotacion = new AxisAngleRotation3D(new Vector3D(1, 0, 0), 0);
            Transform3DGroup myTransformGroup = new Transform3DGroup();
            myTransformGroup.Children.Add(new RotateTransform3D(rotacion));
            myTransformGroup.Children.Add(zoom);
            mainViewport.Camera.Transform = myTransformGroup;

            rotacion.Angle = 45;
            persp = 2;
        }

        /// <summary>
        /// Same camera setup as mode 3 in load_topo, and records the mode.
        /// </summary>
        private void pers2_Click(object sender, RoutedEventArgs e)
        {
            PerspectiveCamera camera = new PerspectiveCamera();
            camera.Position = new Point3D(0, 0, Math.Max(maxx - minx, maxy - miny));
            camera.LookDirection = new Vector3D(0, 0, -1);
            camera.FieldOfView = 52;

            mainViewport.Camera = camera;

            AxisAngleRotation3D rotacionx = new AxisAngleRotation3D(new Vector3D(1, 0, 0), 0);
            AxisAngleRotation3D rotacionz = new AxisAngleRotation3D(new Vector3D(0, 0, 1), 0);

            Transform3DGroup myTransformGroup = new Transform3DGroup();
            myTransformGroup.Children.Add(new RotateTransform3D(rotacionx));
            myTransformGroup.Children.Add(new RotateTransform3D(rotacionz));
            myTransformGroup.Children.Add(zoom);
            mainViewport.Camera.Transform = myTransformGroup;

            rotacionx.Angle = 45;
            rotacionz.Angle = 90;
            persp = 3;
        }

        /// <summary>
        /// Dividing the camera transform's scale by 1.1 brings the camera toward the origin (and
        /// narrows the orthographic view), zooming in; two clicks give a scale of 1/1.21 ≈ 0.826.
        /// menos_Click multiplies by 1.1, zooming out.
        /// </summary>
        private void mas_Click(object sender, RoutedEventArgs e)
        {

            this.zoom.ScaleX = zoom.ScaleX/1.1;
            this.zoom.ScaleY = zoom.ScaleY/1.1;
            this.zoom.ScaleZ = zoom.ScaleZ/1.1;
        }

        private void menos_Click(object sender, RoutedEventArgs e)
        {
            this.zoom.ScaleX = zoom.ScaleX*1.1;
            this.zoom.ScaleY = zoom.ScaleY*1.1;
            this.zoom.ScaleZ = zoom.ScaleZ*1.1;
        }

        /// <summary>
        /// Removes markers from the end. E.g. with 100 triangles, the light at 100 and markers at
        /// 101 and 102, cont_bo is 102: it removes 102, then 101, and stops when cont_bo equals
        /// 100.
        /// </summary>
        private void refre_Click(object sender, RoutedEventArgs e)
        {
            while (num_tr < cont_bo)
            {
                topo.Children.RemoveAt(cont_bo);
                cont_bo--;
            }
        }

        /// <summary>
        /// Switches between mesh mode and solid mode. Clearing the viewport and group also drops
        /// the markers and the light, and the counters are reset so load_topo's index bookkeeping
        /// holds again; the file is then reread from disk. The black background in mesh mode shows
        /// through the gaps between the inset triangles.
        /// </summary>
        private void mesh_act_Click(object sender, RoutedEventArgs e)
        {
            ImageBrush myBrush = new ImageBrush();
            Color backColor;
            if (!check_)
            {
                mainViewport.Children.Clear();
                topo.Children.Clear();
                check_ = true;
                cont_bo = 0;
                num_tr = 0;
                load_topo(file_name);
                myBrush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/topo_render_v4;component/Resources/ticket.jpg"));
                myBrush.AlignmentX = AlignmentX.Center;
                myBrush.Stretch = Stretch.Fill;
                state.Background = myBrush;
                backColor = Color.FromRgb(0, 0, 0);
                this.Background = new SolidColorBrush(backColor);
            }
            else
            {
                mainViewport.Children.Clear();
                topo.Children.Clear();
                check_ = false;
                cont_bo = 0;
                num_tr = 0;
                load_topo(file_name);
                myBrush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/topo_render_v4;component/Resources/equis.jpg"));
                myBrush.AlignmentX = AlignmentX.Center;
                myBrush.Stretch = Stretch.Fill;
                state.Background = myBrush;
                backColor = Color.FromRgb(255, 255, 255);
                this.Background = new SolidColorBrush(backColor);
            }
        }
    }
    /// <summary>
    /// Carries a picked point in file coordinates to send_cor handlers.
    /// </summary>
    public class MyControlEventArgs : EventArgs
    {
        private double cor_x;
        private double cor_y;
        private double cor_z;

        public MyControlEventArgs(double cxx,double cyy,double czz)
        {
            cor_x = cxx;
            cor_y = cyy;
            cor_z = czz;
        }

        public double x_value
        {
            get
            {
                return cor_x;
            }
            set
            {
                cor_x = value;
            }

        }
        public double y_value
        {
            get
            {
                return cor_y;
            }
            set
            {
                cor_y = value;
            }

        }
        public double z_value
        {
            get
            {
                return cor_z;
            }
            set
            {
                cor_z = value;
            }

        }

    }
}
