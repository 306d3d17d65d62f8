// The route layer's routing job and the route line's piece setters (in no file), written from their callers: the
// worker job takes the job's waypoints and routes each leg between two of them in the job's mode (Router, the leg
// router), reporting progress, stopping when cancelled; the completion handler reads the legs and the adjusted
// waypoints back. The piece setters are written from the clipping loop that calls them and the draw that reads the
// pieces (a piece is drawn from startPoint to endPoint when visible).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GeoClasses;

internal partial class RouteLayer
{
    private void Router(object sender, DoWorkEventArgs e)
    {
        ProgressWorker worker = (ProgressWorker)sender;
        RouteJob job = (RouteJob)e.Argument;
        e.Result = job;
        PointDouble[] points = job.points;
        if (points == null || points.Length < 2)
        {
            job.resultSegments = null;
            job.isCompleted = true;
            return;
        }
        var legs = new List<RouteSegment>(points.Length - 1);
        for (int i = 1; i < points.Length; i++)
        {
            if (worker.PollProgress())
                return;
            RouteResult leg = Router(job.mode, job.source, job.context, points[i - 1], points[i], worker);
            if (leg.hasError)
                job.statusMessage = leg.errorText;
            legs.Add(new RouteSegment(leg.routePoints, points[i - 1], points[i], DateTime.UtcNow.Ticks));
            worker.ReportProgress(i * 100 / (points.Length - 1));
        }
        job.resultSegments = legs.ToArray();
        job.isCompleted = true;
    }

    private partial struct SegmentGeometry
    {
        /// <summary>A point with no line of its own (the start, or one merged into the last kept point); the flag
        /// tells whether it lies in the view.</summary>
        internal void SetPoint(float x, float y, bool inView)
        {
            this.endPoint.X = x;
            this.endPoint.Y = y;
            this.visible = false;
            this.joined = inView;
        }

        /// <summary>A line from the last kept point to this one, drawn when visible.</summary>
        internal void SetLine(float x, float y, float lastX, float lastY, bool visible)
        {
            this.startPoint.X = lastX;
            this.startPoint.Y = lastY;
            this.endPoint.X = x;
            this.endPoint.Y = y;
            this.visible = visible;
            this.joined = true;
        }
    }
}
