"""Stand-in for ArcGIS's arcpy: only what SLRCCMDLineScript1.py calls, handing the work to GDAL
and numpy. A raster dataset at path P is a GeoTIFF file at P; a feature class at P is the
shapefile P.shp; in a folder or a .gdb folder alike."""
import os

import numpy
from osgeo import gdal, gdal_array, ogr, osr

from arcpy import da

gdal.UseExceptions()
ogr.UseExceptions()


class ExecuteError(Exception):
    pass


class _Env(object):
    outputCoordinateSystem = None
    overwriteOutput = False


env = _Env()


class Point(object):
    def __init__(self, X=0.0, Y=0.0):
        self.X = X
        self.Y = Y


class Extent(object):
    def __init__(self, XMin, YMin, XMax, YMax):
        self.XMin, self.YMin, self.XMax, self.YMax = XMin, YMin, XMax, YMax


class SpatialReference(object):
    def __init__(self, wkt):
        self.wkt = wkt


class Field(object):
    def __init__(self, name):
        self.name = name


class Raster(object):
    def __init__(self, path):
        if not os.path.isfile(path):
            raise ExecuteError("Raster dataset not found: " + path)
        self._open(gdal.Open(path))

    def _open(self, dataset):
        self._dataset = dataset
        x0, self.meanCellWidth, _, y1, _, cell_h = dataset.GetGeoTransform()
        self.meanCellHeight = -cell_h
        self.width, self.height = dataset.RasterXSize, dataset.RasterYSize
        self.extent = Extent(x0, y1 - self.height * self.meanCellHeight, x0 + self.width * self.meanCellWidth, y1)
        self.spatialReference = SpatialReference(dataset.GetProjection())
        self.noDataValue = dataset.GetRasterBand(1).GetNoDataValue()

    def save(self, path):
        _check_output(path)
        gdal.GetDriverByName("GTiff").CreateCopy(path, self._dataset, options=["COMPRESS=DEFLATE"])


def _check_output(path):
    if not os.path.isdir(os.path.dirname(path)):
        raise ExecuteError("Output workspace not found: " + os.path.dirname(path))
    if os.path.exists(path) and not env.overwriteOutput:
        raise ExecuteError("Output already exists: " + path)


def RasterToNumPyArray(in_raster, lower_left_corner=None, ncols=None, nrows=None, nodata_to_value=None):
    raster = in_raster if isinstance(in_raster, Raster) else Raster(in_raster)
    xoff, yoff, ncols, nrows = 0, 0, ncols or raster.width, nrows or raster.height
    if lower_left_corner is not None:
        xoff = int(round((lower_left_corner.X - raster.extent.XMin) / raster.meanCellWidth))
        yoff = int(round((raster.extent.YMax - lower_left_corner.Y) / raster.meanCellHeight)) - nrows
    array = raster._dataset.GetRasterBand(1).ReadAsArray(xoff, yoff, ncols, nrows)
    if nodata_to_value is not None and raster.noDataValue is not None:
        array = numpy.where(array == raster.noDataValue, nodata_to_value, array)
    return array


def NumPyArrayToRaster(in_array, lower_left_corner, x_cell_size, y_cell_size, value_to_nodata=None):
    rows, cols = in_array.shape
    dataset = gdal.GetDriverByName("MEM").Create("", cols, rows, 1, gdal_array.NumericTypeCodeToGDALTypeCode(in_array.dtype))
    dataset.GetRasterBand(1).WriteArray(in_array)
    dataset.SetGeoTransform((lower_left_corner.X, x_cell_size, 0, lower_left_corner.Y + rows * y_cell_size, 0, -y_cell_size))
    if env.outputCoordinateSystem is not None:
        dataset.SetProjection(env.outputCoordinateSystem.wkt)
    if value_to_nodata is not None:
        dataset.GetRasterBand(1).SetNoDataValue(value_to_nodata)
    raster = Raster.__new__(Raster)
    raster._open(dataset)
    return raster


def RasterToPolygon_conversion(in_raster, out_polygon_features, simplify="SIMPLIFY", raster_field="VALUE"):
    path = out_polygon_features + ".shp"
    _check_output(path)
    driver = ogr.GetDriverByName("ESRI Shapefile")
    if os.path.exists(path):
        driver.DeleteDataSource(path)
    band = in_raster._dataset.GetRasterBand(1)
    reference = osr.SpatialReference(in_raster.spatialReference.wkt) if in_raster.spatialReference.wkt else None
    source = driver.CreateDataSource(path)
    layer = source.CreateLayer(os.path.basename(out_polygon_features), reference, ogr.wkbPolygon)
    layer.CreateField(ogr.FieldDefn(raster_field, ogr.OFTInteger))
    gdal.Polygonize(band, band.GetMaskBand(), layer, 0)
    source = None


def _layer(table):
    source = ogr.Open(table)
    if source is None:
        raise ExecuteError("Table not found: " + table)
    return source, source.GetLayer(0)


def ListFields(dataset):
    source, layer = _layer(dataset)
    definition = layer.GetLayerDefn()
    return [Field(definition.GetFieldDefn(i).GetName()) for i in range(definition.GetFieldCount())]
