"""Stand-in for arcpy.da: a search cursor over a table's rows, read through OGR."""


class SearchCursor(object):
    def __init__(self, in_table, field_names):
        import arcpy
        self._source, self._layer = arcpy._layer(in_table)
        self._fields = field_names

    def __iter__(self):
        for feature in self._layer:
            yield tuple(feature.GetField(name) for name in self._fields)

    def __enter__(self):
        return self

    def __exit__(self, *exc):
        self._source = None
        return False
