"""Runs SLRCCMDLineScript1.py as the add-in does, on a small DEM: ocean along the west edge, a low
area open to it, a ridge, a low basin behind it and high ground."""
import os
import subprocess
import sys

import numpy
from osgeo import gdal, ogr, osr

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
SCRIPT = os.path.join(ROOT, "src", "SLRCCMDLineScript1.py")
TABLE = os.path.join(ROOT, "src", "Shapes", "FL_slr_values_station.shp")
LOW, BASIN = slice(2, 5), slice(6, 9)


def write_raster(path, array, x0, y1, cell):
    dataset = gdal.GetDriverByName("GTiff").Create(path, array.shape[1], array.shape[0], 1, gdal.GDT_Float32)
    dataset.SetGeoTransform((x0, cell, 0, y1, 0, -cell))
    reference = osr.SpatialReference()
    reference.ImportFromEPSG(3087)
    dataset.SetProjection(reference.ExportToWkt())
    dataset.GetRasterBand(1).WriteArray(array)
    dataset.GetRasterBand(1).SetNoDataValue(-9999)


def run(tmp_path, low, units, fields, bathtub="RasterFCSPoly", connected="RasterFCSPoly"):
    tmp_path.mkdir(exist_ok=True)
    columns = numpy.array([-5, -5, low, low, low, 20, low, low, low, 20, 20, 20], numpy.float32)
    write_raster(str(tmp_path / "dem"), numpy.tile(columns, (10, 1)), 500000, 301000, 100)
    ocean = numpy.zeros((8, 14), numpy.float32)
    ocean[:, :3] = 1  # 200 m cells from x 499600: the DEM's two western columns
    write_raster(str(tmp_path / "conn"), ocean, 499600, 301400, 200)
    output = tmp_path / "out"
    output.mkdir()
    args = [sys.executable, SCRIPT, TABLE, "['Key West']", str(fields), str(tmp_path / "dem"),
            str(tmp_path / "conn"), bathtub, connected, str(output), units]
    env = dict(os.environ, PYTHONPATH=os.path.join(ROOT, "stubs"))
    result = subprocess.run(args, capture_output=True, text=True, env=env)
    assert result.returncode == 0, result.stderr
    return output, result.stdout.splitlines()


def cells(path):
    dataset = gdal.Open(str(path))
    return dataset.GetRasterBand(1).ReadAsArray()


def test_run_creates_the_four_surfaces_and_skips_an_all_field(tmp_path):
    output, lines = run(tmp_path, 0.5, "Feet", ["M2050MHHW", "M2050All"])
    bathtub, connected = cells(output / "Key_West_M2050MHHW_BATHTUB"), cells(output / "Key_West_M2050MHHW")
    assert bathtub[:, LOW].all() and bathtub[:, BASIN].all()
    assert connected[:, LOW].all() and not connected[:, BASIN].any()
    for name in ("Key_West_M2050MHHW_BATHTUB_POLY", "Key_West_M2050MHHW_POLY"):
        source = ogr.Open(str(output / (name + ".shp")))
        assert source.GetLayer(0).GetFeatureCount() > 0
    for prefix, name in (("Bathtub Raster", "_BATHTUB"), ("Bathtub Polygon", "_BATHTUB_POLY"),
                         ("Raster", ""), ("Polygon", "_POLY")):
        assert prefix + " Surface Created!: " + str(output / ("Key_West_M2050MHHW" + name)) in lines
    assert any("M2050All" in line and "skipped" in line for line in lines)


def test_level_is_converted_to_the_dem_units(tmp_path):
    # L2020MLLW at Key West is -0.88 ft, which is -0.27 m: cells at -0.5 flood only in metres.
    feet, _ = run(tmp_path / "feet", -0.5, "Feet", ["L2020MLLW"])
    metres, _ = run(tmp_path / "metres", -0.5, "Meters", ["L2020MLLW"])
    assert not cells(feet / "Key_West_L2020MLLW_BATHTUB")[:, LOW].any()
    assert cells(metres / "Key_West_L2020MLLW_BATHTUB")[:, LOW].all()


def test_nopoly_and_noraster_write_nothing_for_that_output(tmp_path):
    output, lines = run(tmp_path, 0.5, "Feet", ["M2050MHHW"], bathtub="NoRasterNopoly", connected="RasterNopoly")
    assert sorted(os.listdir(output)) == ["Key_West_M2050MHHW"]
    assert not any("Bathtub" in line or "Polygon" in line for line in lines)
