"""Creates the bathtub and hydrologically connected sea-level-rise surfaces for the SLR surface
calculator add-in, which runs it with ArcGIS's Python and these arguments:
TABLE NAMES FIELDS DEM CONNECTIVITY BATHTUB CONNECTED OUTPUT UNITS
NAMES and FIELDS are Python list literals; BATHTUB and CONNECTED are RasterFCSPoly, RasterNopoly,
NoRasterFCSPoly or NoRasterNopoly; UNITS is the DEM's vertical unit: Inches, Feet or Meters."""
from __future__ import print_function

import ast
import os
import sys

import numpy
from scipy import ndimage

import arcpy

# The SLR tables hold water levels in feet.
FEET_TO_UNITS = {"Inches": 12.0, "Feet": 1.0, "Meters": 0.3048}


def report(line):
    print(line)
    sys.stdout.flush()


def read_rows(table, names, fields):
    """Each name's values of the fields that the table holds, by the NAME field."""
    present = [field.name for field in arcpy.ListFields(table)]
    held = [field for field in fields if field in present]
    rows = {}
    with arcpy.da.SearchCursor(table, ["NAME"] + held) as cursor:
        for row in cursor:
            rows[row[0]] = dict(zip(held, row[1:]))
    for name in names:
        if name not in rows:
            raise ValueError("No row named " + name + " in " + table)
    return dict((name, rows[name]) for name in names)


def connectivity_under(path, dem, shape):
    """The connectivity raster's value under each DEM cell's centre, read from the window of the
    raster that the DEM covers; 0 where the raster has no cell."""
    conn = arcpy.Raster(path)
    cw, ch = conn.meanCellWidth, conn.meanCellHeight
    c0 = max(int(numpy.floor((dem.extent.XMin - conn.extent.XMin) / cw)), 0)
    c1 = min(int(numpy.ceil((dem.extent.XMax - conn.extent.XMin) / cw)), conn.width)
    r0 = max(int(numpy.floor((conn.extent.YMax - dem.extent.YMax) / ch)), 0)
    r1 = min(int(numpy.ceil((conn.extent.YMax - dem.extent.YMin) / ch)), conn.height)
    result = numpy.zeros(shape, numpy.uint8)
    if c1 <= c0 or r1 <= r0:
        return result
    corner = arcpy.Point(conn.extent.XMin + c0 * cw, conn.extent.YMax - r1 * ch)
    window = arcpy.RasterToNumPyArray(conn, corner, c1 - c0, r1 - r0, 0)
    xs = dem.extent.XMin + (numpy.arange(shape[1]) + 0.5) * dem.meanCellWidth
    ys = dem.extent.YMax - (numpy.arange(shape[0]) + 0.5) * dem.meanCellHeight
    cols = numpy.floor((xs - corner.X) / cw).astype(int)
    rows = numpy.floor((conn.extent.YMax - r0 * ch - ys) / ch).astype(int)
    col_ok = (cols >= 0) & (cols < c1 - c0)
    row_ok = (rows >= 0) & (rows < r1 - r0)
    result[numpy.ix_(row_ok, col_ok)] = window[numpy.ix_(rows[row_ok], cols[col_ok])]
    return result


def surfaces(elevation, level, connectivity):
    """The bathtub cells (at or below the level) and the bathtub regions, joined through any of
    their 8 neighbours, that touch a connectivity cell of 1."""
    bathtub = elevation <= level
    regions, count = ndimage.label(bathtub, structure=numpy.ones((3, 3)))
    keep = numpy.zeros(count + 1, bool)
    keep[regions[bathtub & (connectivity == 1)]] = True
    keep[0] = False
    return bathtub, keep[regions]


def create(cells, dataset, option, kind, output, corner, dem):
    """Writes the cells as a raster and as polygons, as the option asks."""
    want_raster = option.startswith("Raster")
    want_poly = option.endswith("FCSPoly")
    if not (want_raster or want_poly):
        return
    raster = arcpy.NumPyArrayToRaster(numpy.where(cells, 1, 0).astype(numpy.uint8), corner,
                                      dem.meanCellWidth, dem.meanCellHeight, 0)
    if want_raster:
        path = os.path.join(output, dataset)
        raster.save(path)
        report(kind + "Raster Surface Created!: " + path)
    if want_poly:
        path = os.path.join(output, dataset + "_POLY")
        arcpy.RasterToPolygon_conversion(raster, path, "NO_SIMPLIFY", "VALUE")
        report(kind + "Polygon Surface Created!: " + path)


def main(argv):
    if len(argv) != 10:
        raise ValueError("Usage: SLRCCMDLineScript1.py TABLE NAMES FIELDS DEM CONNECTIVITY BATHTUB CONNECTED OUTPUT UNITS")
    table, names, fields, dem_path, connectivity, bathtub_option, connected_option, output, units = argv[1:]
    names, fields = ast.literal_eval(names), ast.literal_eval(fields)
    to_units = FEET_TO_UNITS[units]
    arcpy.env.overwriteOutput = True
    dem = arcpy.Raster(dem_path)
    arcpy.env.outputCoordinateSystem = dem.spatialReference
    corner = arcpy.Point(dem.extent.XMin, dem.extent.YMin)
    elevation = arcpy.RasterToNumPyArray(dem, nodata_to_value=numpy.nan)
    conn = connectivity_under(connectivity, dem, elevation.shape)
    rows = read_rows(table, names, fields)
    for name in names:
        for field in fields:
            if field not in rows[name]:
                report("Field " + field + " is not in the SLR table; skipped")
                continue
            level = rows[name][field] * to_units
            bathtub, connected = surfaces(elevation, level, conn)
            base = (name + "_" + field).replace(" ", "_")
            create(bathtub, base + "_BATHTUB", bathtub_option, "Bathtub ", output, corner, dem)
            create(connected, base, connected_option, "", output, corner, dem)


if __name__ == "__main__":
    try:
        main(sys.argv)
    except Exception as error:
        sys.stderr.write("Error: " + str(error) + "\n")
        sys.exit(1)
