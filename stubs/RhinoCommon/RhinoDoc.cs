// Stand-in for RhinoCommon's Rhino.RhinoDoc: its objects, and a viewport that writes them as SVG to
// the file that the environment variable RHINO_VIEW names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Rhino.Geometry;

namespace Rhino
{
    public class RhinoDoc
    {
        public static RhinoDoc ActiveDoc { get; } = new RhinoDoc();

        public ObjectTable Objects { get; } = new ObjectTable();

        public ViewTable Views { get; }

        RhinoDoc() => Views = new ViewTable(this);
    }

    public class ObjectTable
    {
        /// <summary>Each object is its points and, for a text dot, its text.</summary>
        internal readonly Dictionary<Guid, (Point3d[] Points, string Text)> Items = new();

        public Guid AddLine(Point3d from, Point3d to) => Add(new[] { from, to }, null);

        public Guid AddTextDot(string text, Point3d location) => Add(new[] { location }, text);

        /// <summary>
        /// The quiet argument is ignored here; in RhinoCommon, passing false lets Rhino report an
        /// object it cannot delete.
        /// </summary>
        public bool Delete(Guid objectId, bool quiet) => Items.Remove(objectId);

        Guid Add(Point3d[] points, string text)
        {
            var id = Guid.NewGuid();
            Items[id] = (points, text);
            return id;
        }
    }

    public class ViewTable
    {
        readonly RhinoDoc doc;

        internal ViewTable(RhinoDoc doc) => this.doc = doc;

        /// <summary>Draws the document's lines and dots, Y up, into the file RHINO_VIEW names.</summary>
        public void Redraw()
        {
            // Rhino's Redraw repaints its viewports, but this stub only writes an SVG file, and
            // does nothing when RHINO_VIEW is unset or empty.
            var file = Environment.GetEnvironmentVariable("RHINO_VIEW");
            if (string.IsNullOrEmpty(file))
                return;
            var items = doc.Objects.Items.Values;
            var points = items.SelectMany(i => i.Points).ToList();
            double minX = points.Select(p => p.X).DefaultIfEmpty().Min(), maxY = points.Select(p => p.Y).DefaultIfEmpty().Max();
            double width = points.Select(p => p.X).DefaultIfEmpty().Max() - minX, height = maxY - points.Select(p => p.Y).DefaultIfEmpty().Min();
            var scale = 760 / Math.Max(1e-9, Math.Max(width, height));
            string X(Point3d p) => (20 + (p.X - minX) * scale).ToString("0.#", CultureInfo.InvariantCulture);
            string Y(Point3d p) => (20 + (maxY - p.Y) * scale).ToString("0.#", CultureInfo.InvariantCulture);
            var svg = new StringBuilder($"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{width * scale + 40:0}\" height=\"{height * scale + 40:0}\" font-size=\"12\">\n");
            foreach (var (p, text) in items.Where(i => i.Text == null))
                svg.Append($"<line x1=\"{X(p[0])}\" y1=\"{Y(p[0])}\" x2=\"{X(p[1])}\" y2=\"{Y(p[1])}\" stroke=\"black\"/>\n");
            foreach (var (p, text) in items.Where(i => i.Text != null))
                svg.Append($"<circle cx=\"{X(p[0])}\" cy=\"{Y(p[0])}\" r=\"3\" fill=\"red\"/><text x=\"{X(p[0])}\" y=\"{Y(p[0])}\" dx=\"4\" dy=\"-4\">{System.Security.SecurityElement.Escape(text)}</text>\n");
            File.WriteAllText(file, svg.Append("</svg>\n").ToString());
        }
    }
}
