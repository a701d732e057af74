#!/usr/bin/env python3
"""Stand-in for the weather service's daily forecast, which MainSys.WWWGetKion asks for.

Usage: python3 weather_server.py PORT   (bound to 127.0.0.1; point http_proxy at it)
It answers GET .../forecast/daily?lat=..&lon=..[&cnt=N], also in the absolute-URI form of a proxied
request, with the place in weather_places.csv (beside this file) nearest to lat/lon: temperatures in
Kelvin, in the service's daily-forecast JSON shape. Without lat/lon it answers 400, on another path 404.
"""
import csv
import json
import math
import os
import sys
import time
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

PLACES = os.path.join(os.path.dirname(os.path.abspath(__file__)), "weather_places.csv")
CONDITIONS = {"Clear": (800, "clear sky", "01d"), "Clouds": (803, "broken clouds", "04d"),
              "Rain": (500, "light rain", "10d"), "Snow": (600, "light snow", "13d")}


def nearest(lat, lon):
    with open(PLACES, newline="", encoding="utf-8") as f:
        places = list(csv.DictReader(f))
    return min(places, key=lambda p: (float(p["lat"]) - lat) ** 2
               + ((float(p["lon"]) - lon) * math.cos(math.radians(lat))) ** 2)


def forecast(place, cnt):
    lo, hi = float(place["min"]) + 273.15, float(place["max"]) + 273.15
    temp = {"day": (lo + hi) / 2, "min": lo, "max": hi, "night": lo, "eve": (lo + hi) / 2, "morn": lo}
    weather_id, description, icon = CONDITIONS.get(place["condition"], (800, place["condition"].lower(), "01d"))
    noon = int(time.time()) // 86400 * 86400 + 3 * 3600  # noon in Japan (UTC+9)
    body = json.dumps({
        "city": {"id": 0, "name": place["place"], "coord": {"lon": float(place["lon"]), "lat": float(place["lat"])},
                 "country": "", "population": 0},
        "cod": "200", "message": 0.01, "cnt": cnt,
        "list": [{"dt": noon + i * 86400, "temp": "TEMP", "pressure": 1013.25, "humidity": 60,
                  "weather": [{"id": weather_id, "main": place["condition"], "description": description, "icon": icon}]}
                 for i in range(cnt)]}, separators=(",", ":"))
    # Temperatures keep two decimals, as the service gives them.
    return body.replace('"TEMP"', "{" + ",".join('"%s":%.2f' % kv for kv in temp.items()) + "}")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if not url.path.endswith("/forecast/daily"):
            return self.answer(404, '{"cod":"404","message":"Internal error"}')
        try:
            lat, lon = float(query["lat"][0]), float(query["lon"][0])
        except (KeyError, ValueError):
            return self.answer(400, '{"cod":"400","message":"Nothing to geocode"}')
        cnt = int(query.get("cnt", ["1"])[0])
        self.answer(200, forecast(nearest(lat, lon), max(1, min(cnt, 16))))

    def answer(self, status, body):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    server = HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("weather stand-in on 127.0.0.1:%d" % server.server_port, flush=True)
    server.serve_forever()
